/*
 * Runs the post-level video screen: it asks UnityAds_Scr whether a rewarded ad is due and labels
 * the take button to match. Pressing the button then either starts a rewarded ad or grants the
 * health item directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class VideoScene_Scr : MonoBehaviour
{
    UnityAds_Scr unityAds_Scr;

    string showVideoType;
    GameObject videoFailed;
    GameObject videoHealth_SheriffStar;
    Text take_Txt;

    // Use this for initialization
    void Start()
    {
        unityAds_Scr = GameObject.Find("UnityAds_Manager").GetComponent<UnityAds_Scr>();

        videoFailed = GameObject.Find("VideoFailed_Message");
        // Both panels are found while active and then hidden. GameObject.Find cannot locate
        // inactive objects, so these references are kept.
        videoFailed.SetActive(false);

        videoHealth_SheriffStar = GameObject.Find("VideoHealth_SheriffStar");
        videoHealth_SheriffStar.SetActive(false);

        take_Txt = GameObject.Find("Take_Txt").GetComponent<Text>();

        // When the counters differ, PlayAmount_Organize is called, and the label decision below
        // reads the counters after that call.
        if (unityAds_Scr.playAmnt != unityAds_Scr.playAmntShowVideo)
        {
            unityAds_Scr.PlayAmount_Organize();
        }

        if (unityAds_Scr.playAmnt == unityAds_Scr.playAmntShowVideo)
        {
            take_Txt.text = "WATCH VIDEO";
        }
        else
        {
            take_Txt.text = "TAKE";
        }
    }

    public void Video_Health_Pressed()
    {
        // An active star means the item was already added, so further presses do nothing.
        if (videoHealth_SheriffStar.activeSelf == false)
        {
            if (unityAds_Scr.playAmnt == unityAds_Scr.playAmntShowVideo)
            {
                videoFailed.SetActive(false);
                unityAds_Scr.ShowRewardedAd();
            }
            else
            {
                if (unityAds_Scr.playAmnt != unityAds_Scr.playAmntShowVideo)
                {
                    VideoShown();
                }
            }
        }
    }

    public void VideoShown()
    {
        // Records the health reward under the Doctor PlayerPrefs key, shows the star and plays the
        // PlayButton sound.
        PlayerPrefs.SetString("Doctor", string.Empty);
        videoHealth_SheriffStar.SetActive(true);

        take_Txt.text = "ADDED TO INVENTORY";
        videoFailed.SetActive(false);

        GameObject.Find("MainMenu_Audio").GetComponent<MainMenuAudio_Scr>().PlaySound("PlayButton");
    }

    public void VideoFailed()
    {
        videoFailed.SetActive(true);
    }

    public void Goto_MissionScene()
    {
        // Music_Audio is optional, and CheckMusic runs only when it exists.
        if(GameObject.Find("Music_Audio") != null)
        {
            GameObject.Find("Music_Audio").GetComponent<Music_Audio_Scr>().CheckMusic();
        }

        SceneManager.LoadScene("Mission_Scene");
    }
}
