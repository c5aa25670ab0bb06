/*
 * Plays one of six AudioSource components on this object, chosen by a string key passed to
 * AudioTrans_Play.
 */
using UnityEngine;

public class TransitionAudio_Scr : MonoBehaviour
{
    AudioSource transBtn_Audio;
    AudioSource Ammo_AddBtn_Audio;
    AudioSource Ammo_SubtractBtn_Audio;
    AudioSource Ammo_ReloadBtn_Audio;
    AudioSource Ammo_BladeSharpen_Audio;
    AudioSource Ammo_HealthHeal_Audio;

    // Use this for initialization
    void Start()
    {
        // Relies on component order: the first six AudioSources map to the fields below in order,
        // and with fewer than six this line throws an index error.
        AudioSource[] transAudios = GetComponents<AudioSource>();

        transBtn_Audio = transAudios[0];
        Ammo_AddBtn_Audio = transAudios[1];
        Ammo_SubtractBtn_Audio = transAudios[2];
        Ammo_ReloadBtn_Audio = transAudios[3];
        Ammo_BladeSharpen_Audio = transAudios[4];
        Ammo_HealthHeal_Audio = transAudios[5];
    }

    public void AudioTrans_Play(string _soundType)
    {
        // Unmatched keys play nothing. The key AmmoShotgun Add Press plays the fourth source, held
        // in Ammo_ReloadBtn_Audio.
        switch (_soundType)
        {
            case "Btn Press":
                transBtn_Audio.Play();
                break;

            case "Ammo Add Press":
                Ammo_AddBtn_Audio.Play();
                break;

            case "Ammo Sub Press":
                Ammo_SubtractBtn_Audio.Play();
                break;

            case "AmmoShotgun Add Press":
                Ammo_ReloadBtn_Audio.Play();
                break;

            case "Blade_Sharpen":
                Ammo_BladeSharpen_Audio.Play();
                break;

            case "Ammo_HealthHeal":
                Ammo_HealthHeal_Audio.Play();
                break;
        }
    }
}
