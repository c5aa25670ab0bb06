/*
 * Shows a rewarded ad and sends its result to the scene that asked for it, and keeps a counter
 * that picks a new random interval from 3 to 5 after each cycle. ShowRewardedAd stores the active
 * scene name before showing the ad. HandleShowResult later uses that name to notify either the
 * video scene's manager or the trade component on this same object.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using System;

public class UnityAds_Scr : MonoBehaviour
{
    private string sceneName;

    public int playAmntShowVideo;
    public int playAmnt;

    private void Start()
    {
        // Kept across scene loads, so the counter and the pending ad callback outlive the scene
        // that started them.
        DontDestroyOnLoad(this.gameObject);

        sceneName = string.Empty;
        // The integer Range leaves out its upper bound, so the interval is 3, 4 or 5.
        playAmntShowVideo = UnityEngine.Random.Range(3, 6);
        playAmnt = 0;

        // delete 'Doctor' PlayerPrefs
        if (PlayerPrefs.HasKey("Doctor"))
        {
            PlayerPrefs.DeleteKey("Doctor");
        }
    }

    public void ShowRewardedAd()
    {
        sceneName = SceneManager.GetActiveScene().name;
        // When no ad is ready, nothing is shown and no callback runs, so the scene gets no result
        // at all.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };
            
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        // A result that arrives while the stored name is any other scene is dropped.
        if (sceneName == "Video_Scene")
        {
            VideoScene_Scr videoScene_Scr = GameObject.Find("VideoScene_Manager").GetComponent<VideoScene_Scr>();
            switch (result)
            {
                case ShowResult.Finished:
                    videoScene_Scr.VideoShown();
                    PlayAmount_Organize();
                    break;
                case ShowResult.Skipped:
                    videoScene_Scr.VideoFailed();
                    break;
                case ShowResult.Failed:
                    videoScene_Scr.VideoFailed();
                    break;
            }
        }
        else if (sceneName == "Trade_Scene")
        {
            // The trade screen keeps this script beside its own
            TradeScene_Scr tradeScene_Scr = GetComponent<TradeScene_Scr>();
            switch (result)
            {
                case ShowResult.Finished:
                    tradeScene_Scr.Video_Shown();
                    break;
                case ShowResult.Skipped:
                    tradeScene_Scr.Video_Failed();
                    break;
                case ShowResult.Failed:
                    tradeScene_Scr.Video_Failed();
                    break;
            }
        }
    }

    public void PlayAmount_Organize()
    {
        // Each visit counts one: with interval 3 the count runs 1, 2, 3 (the ad's visit), then
        // restarts at 0 with a new interval.
        if (playAmnt < playAmntShowVideo)
        {
            playAmnt = playAmnt + 1;
        }
        else if (playAmnt == playAmntShowVideo)
        {
            playAmnt = 0;
            playAmntShowVideo = UnityEngine.Random.Range(3, 6);
        }
    }
}
