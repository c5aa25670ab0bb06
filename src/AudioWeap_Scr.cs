using UnityEngine;

public class AudioWeap_Scr : MonoBehaviour
{
    AudioSource magnum_Audio;
    AudioSource shotgun_Audio;
    AudioSource crossbow_Audio;
    AudioSource gunReload1_Audio;

    // Use this for initialization
    void Start()
    {
        AudioSource[] weapAudios = GetComponents<AudioSource>();

        magnum_Audio = weapAudios[0];
        shotgun_Audio = weapAudios[1];
        crossbow_Audio = weapAudios[2];
        gunReload1_Audio = weapAudios[3];
    }

    // The weapon names are the ones FireBtn_Scr holds
    public void PlayWeaponSound(string _weapType)
    {
        switch (_weapType)
        {
            case "Magnum":
                magnum_Audio.Play();
                break;

            case "Shotgun":
                shotgun_Audio.Play();
                break;

            case "Crossbow":
                crossbow_Audio.Play();
                break;

            case "GunReload1":
                gunReload1_Audio.Play();
                break;
        }
    }
}
