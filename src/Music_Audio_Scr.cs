using UnityEngine;

public class Music_Audio_Scr : MonoBehaviour
{
    AudioSource[] music_Tracks;

    // Use this for initialization
    void Start()
    {
        // The music carries on from scene to scene
        DontDestroyOnLoad(this.gameObject);

        music_Tracks = GetComponents<AudioSource>();
    }

    // Plays or stops the music by the saved "Music" choice
    public void CheckMusic()
    {
        // No choice saved means music on. "On" is saved, since Options_Scr places its marker by it
        if (!PlayerPrefs.HasKey("Music"))
        {
            PlayerPrefs.SetString("Music", "On");
        }

        if (PlayerPrefs.GetString("Music") == "On")
        {
            if (!music_Tracks[0].isPlaying)
            {
                MusicPlay(0);
            }
        }
        else
        {
            Music_Stop();
        }
    }

    public void MusicPlay(int _track)
    {
        Music_Stop();
        music_Tracks[_track].Play();
    }

    public void Music_Stop()
    {
        foreach (AudioSource track in music_Tracks)
        {
            track.Stop();
        }
    }
}
