using UnityEngine;

public class AudioEffects_Scr : MonoBehaviour
{
    AudioSource pickUp_Audio;
    AudioSource pathUnlocked_Audio;
    AudioSource startGameSound_Audio;
    AudioSource arrowHit_Audio;
    AudioSource arrowPickUp_Audio;
    AudioSource ammoPickUp_Audio;
    AudioSource cameraRotate_Audio;
    AudioSource rain1_Audio;
    // LevelEffects_Scr sets its volume and pitch before each thunder
    public AudioSource thunder1;

    // Use this for initialization
    void Start()
    {
        AudioSource[] effectAudios = GetComponents<AudioSource>();

        pickUp_Audio = effectAudios[0];
        pathUnlocked_Audio = effectAudios[1];
        startGameSound_Audio = effectAudios[2];
        arrowHit_Audio = effectAudios[3];
        arrowPickUp_Audio = effectAudios[4];
        ammoPickUp_Audio = effectAudios[5];
        cameraRotate_Audio = effectAudios[6];
        rain1_Audio = effectAudios[7];
        thunder1 = effectAudios[8];
    }

    public void PlayEffect(string _effectType)
    {
        switch (_effectType)
        {
            case "PickUp":
                pickUp_Audio.Play();
                break;

            case "PathUnlocked":
                pathUnlocked_Audio.Play();
                break;

            case "StartGameSound":
                startGameSound_Audio.Play();
                break;

            case "ArrowHit":
                arrowHit_Audio.Play();
                break;

            case "ArrowPickUp":
                arrowPickUp_Audio.Play();
                break;

            case "AmmoPickUp":
                ammoPickUp_Audio.Play();
                break;

            case "CameraRotate":
                cameraRotate_Audio.Play();
                break;

            case "Rain1":
                rain1_Audio.Play();
                break;

            case "Thunder1":
                thunder1.Play();
                break;
        }
    }

    // The camera asks this so the rotate sound is not restarted every frame
    public bool isPlayingAudio()
    {
        return cameraRotate_Audio.isPlaying;
    }
}
