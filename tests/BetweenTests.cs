// Loading, video, transition, prepare, IAP and trade from the scene that loads, and their rules:
// the reward bands, Prepare's prices and gold checks, the ad count and the trade's stock limits.
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test works on the save file the scenes read. A scene opened before any WriteSave in a test
/// shows level 1 values, as the first opens in L1 and T1 assert. After writing a save, a test
/// reopens the scene and compares texts, positions and the save read back.
/// </summary>
public class BetweenTests : BetweenTest
{
    /// <summary>A save at a level with gold, the handgun and the crossbow (no paid weapons).</summary>
    static Tutorial_Manager Saved(int level, int gold)
    {
        // Fields not set here keep their defaults, so every ammo count is 0 and each paid weapon
        // is false unless a test sets them after the call.
        return new Tutorial_Manager { loc = level, ply_Gold = gold, nowHoldingWeapon = "Crossbow", ply_has_Handgun = true, ply_has_Crossbow = true };
    }

    [Fact]
    public void L1_loading_shows_the_saved_level_and_loads_its_map_after_4_seconds()
    {
        Open("Loading_Scene");
        Assert.Equal(("AWAKENING", "Level 1/72"), (TextOf("LevelTitle_Txt"), TextOf("Level_Txt")));
        File.WriteAllText(dataPath + "/Garbage.prt", "not a save"); // level 1 too, and the file is let go
        Open("Loading_Scene");
        Assert.Equal("Level 1/72", TextOf("Level_Txt"));
        WriteSave(Saved(72, 0));
        Open("Loading_Scene");
        Assert.Equal(("SANCTUARY", "Level 72/72"), (TextOf("LevelTitle_Txt"), TextOf("Level_Txt")));
        // Open already ran two 0.02 s frames, so 0.04 + 3.9 = 3.94 s is still short of the 4 s
        // wait and the scene must not change yet.
        Frames(1, 3.9f);
        Assert.Equal("Loading_Scene", ActiveScene);
        // Another 0.2 s brings the total to 4.14 s, past the wait, so the map named after the
        // saved level (72 here) becomes active.
        Frames(1, 0.2f);
        Assert.Equal("Map72", ActiveScene);
    }

    [Fact]
    public void V1_video_scene_gives_the_health_bonus_by_take_or_by_a_finished_ad()
    {
        Open("Video_Scene");
        Assert.Equal("TAKE", TextOf("Take_Txt"));
        // While the text reads TAKE, the bonus is given without an ad. The Doctor key is the flag
        // a level consumes at start, as P1 in LevelPlayTests shows.
        Get<VideoScene_Scr>("VideoScene_Manager").Video_Health_Pressed();
        Assert.True(PlayerPrefs.HasKey("Doctor"));
        Assert.NotNull(GameObject.Find("VideoHealth_SheriffStar"));
        Assert.Equal("ADDED TO INVENTORY", TextOf("Take_Txt"));
        Assert.True(Get<AudioSource>("MainMenu_Audio").isPlaying);

        PlayerPrefs.DeleteKey("Doctor");
        // The ad offer only comes on some visits (every third to fifth, per the next test), so the
        // scene is reopened up to five times until the text changes.
        for (int i = 0; i < 5 && TextOf("Take_Txt") != "WATCH VIDEO"; i++) Open("Video_Scene");
        Assert.Equal("WATCH VIDEO", TextOf("Take_Txt"));
        // A skipped ad must show the failure message and leave the Doctor key unset.
        Advertisement.result = ShowResult.Skipped;
        Get<VideoScene_Scr>("VideoScene_Manager").Video_Health_Pressed();
        Assert.NotNull(GameObject.Find("VideoFailed_Message"));
        Assert.False(PlayerPrefs.HasKey("Doctor"));
        Advertisement.result = ShowResult.Finished;
        // The finished result set on the line before makes the same press grant the bonus and
        // remove the failure message.
        Get<VideoScene_Scr>("VideoScene_Manager").Video_Health_Pressed();
        Assert.Null(GameObject.Find("VideoFailed_Message"));
        Assert.True(PlayerPrefs.HasKey("Doctor"));
        Assert.Equal("ADDED TO INVENTORY", TextOf("Take_Txt"));

        Get<VideoScene_Scr>("VideoScene_Manager").Goto_MissionScene();
        // The scene load happens at the end of a frame, so one frame must run before the active
        // scene changes.
        Frames();
        Assert.Equal("Mission_Scene", ActiveScene);
    }

    [Fact]
    public void Ad_is_offered_every_third_to_fifth_visit_and_only_a_finished_one_restarts_the_count()
    {
        for (int cycle = 0; cycle < 4; cycle++)
        {
            // Visits and the interval are reset per cycle. Visits is capped at 6 so a counter that
            // never offers an ad cannot loop forever.
            int visits = 0, interval = 0;
            do
            {
                Open("Video_Scene");
                // The interval is read on the first visit of each cycle, after the previous
                // cycle's finished ad restarted the count.
                if (visits++ == 0) interval = Get<UnityAds_Scr>("UnityAds_Manager").playAmntShowVideo;
            } while (TextOf("Take_Txt") == "TAKE" && visits < 6);
            Assert.InRange(interval, 3, 5);
            // For an interval of 4, visits 1 to 3 show TAKE and the 4th shows WATCH VIDEO, so the
            // loop stops with visits equal to 4.
            Assert.Equal(interval, visits);
            if (cycle == 0)
            {
                // In the first cycle a failed ad must not restart the count, so the very next
                // visit still offers the video.
                Advertisement.result = ShowResult.Failed;
                Get<VideoScene_Scr>("VideoScene_Manager").Video_Health_Pressed();
                Open("Video_Scene");
                Assert.Equal("WATCH VIDEO", TextOf("Take_Txt"));
                Advertisement.result = ShowResult.Finished;
            }
            // Result is Finished here in every cycle, so this press restarts the count for the
            // next cycle.
            Get<VideoScene_Scr>("VideoScene_Manager").Video_Health_Pressed();
        }
    }

    [Fact]
    public void T1_transition_adds_the_level_reward_and_found_gold_to_the_save()
    {
        Open("TransitionScene");
        // With no save, opening the transition scene writes a level 1 save.
        Assert.Equal(1, ReadSave().loc);
        Tutorial_Manager save = Saved(21, 50);
        save.DropGoldAmount = 30;
        WriteSave(save);
        Open("TransitionScene");
        // Level 21 falls in the 600 band (21 to 30), and the found 30 is added: 600 + 30 = 630.
        Assert.Equal(("600", "30", "630"), (TextOf("Stage0_RewardAmount"), TextOf("Stage0_TotalGoldFound_Txt"), TextOf("Stage0_TotalGold")));
        save = ReadSave();
        // The saved gold is 50 + 630 = 680. DropGoldAmount is cleared so found gold is not counted
        // again, and the level stays 21.
        Assert.Equal((680, 0, 21, true), (save.ply_Gold, save.DropGoldAmount, save.loc, save.ply_has_Crossbow));

        Get<Transition_Scr>("Transition_Manager").NextPage_Btn_Pressed();
        Assert.True(Get<AudioSource>("Transition_Audio").isPlaying);
        Frames();
        Assert.Equal("Video_Scene", ActiveScene);
    }

    [Fact]
    public void Reward_table_gives_each_level_its_band()
    {
        for (int level = 1; level <= 72; level++)
        {
            // Each level starts with zero gold, so the saved gold afterwards equals the reward
            // alone.
            WriteSave(Saved(level, 0));
            Open("TransitionScene");
            // The bands are level 1 → 0, 2–3 → 300, 4–5 → 400, 6–20 → 500, 21–30 → 600, 31–50 →
            // 700, 51–60 → 900 and 61–72 → 1000. For example, 20 gives 500 and 61 gives 1000.
            int band = level < 2 ? 0 : level < 4 ? 300 : level < 6 ? 400 : level < 21 ? 500 : level < 31 ? 600 : level < 51 ? 700 : level < 61 ? 900 : 1000;
            Assert.Equal(band.ToString(), TextOf("Stage0_RewardAmount"));
            Assert.Equal(band, ReadSave().ply_Gold);
        }
    }

    [Fact]
    public void R1_prepare_shows_the_save_buys_gives_back_and_saves_on_leaving()
    {
        Tutorial_Manager save = Saved(5, 30);
        save.ply_Handgun_Ammos = 2;
        WriteSave(save);
        Open("PrepareYourself_Scene");
        Assert.Equal(("GOLD\n30", "2", "G 5"), (TextOf("PlayerGold_Txt"), TextOf("HG_Ammo_Txt"), TextOf("MG_Gold_Cost_Txt")));
        // The owned handgun's button is white and the unowned magnum's is red.
        Assert.Equal((Color.white, Color.red), (Get<Image>("HandgunAmmo_Btn").color, Get<Image>("MagnumAmmo_Btn").color));

        Prepare_Scr prepare = Get<Prepare_Scr>("Prepare_Manager");
        // A locked item only puts its reason in the message text. Level 5 with no knife still
        // answers with the knife's level note.
        foreach (var (item, why) in new[] { ("Magnum Ammo", "Requires InApp Unlock"), ("Knife Sharpness", "Get at Lvl 4"), ("Machete Sharpness", "Get at Lvl 7") })
        {
            prepare.ChooseItem(item);
            Assert.Equal(why, TextOf("ScavengerMessage_Txt"));
        }
        prepare.ChooseItem("Handgun Ammo");
        Assert.Equal(Pos("HandgunAmmo_Btn"), Pos("Scavenger_Select_Marker"));
        // One handgun ammo costs 1 gold here: the count goes 2 → 3 and the gold 30 → 29.
        prepare.IncreaseDecrease_Pressed("Increase");
        Assert.Equal(("3", "GOLD\n29"), (TextOf("HG_Ammo_Txt"), TextOf("PlayerGold_Txt")));
        // Decrease refunds the same price, bringing both back to their shown values.
        prepare.IncreaseDecrease_Pressed("Decrease");
        Assert.Equal(("2", "GOLD\n30"), (TextOf("HG_Ammo_Txt"), TextOf("PlayerGold_Txt")));

        prepare.IncreaseDecrease_Pressed("Increase");
        // Leaving writes the current counts to the save. The check below expects 29 gold and 3
        // ammo, with the level, held weapon and owned weapons unchanged.
        prepare.Goto_Loading_Scene();
        Frames();
        Assert.Equal("Loading_Scene", ActiveScene);
        save = ReadSave();
        Assert.Equal((5, "Crossbow", 29, 3, true, true), (save.loc, save.nowHoldingWeapon, save.ply_Gold, save.ply_Handgun_Ammos, save.ply_has_Handgun, save.ply_has_Crossbow));
    }

    [Fact]
    public void Prepare_charges_the_shown_price_only_with_enough_gold()
    {
        // Owning knife and machete at level 9 unlocks all five items. The 37 gold is exactly the
        // sum of their single prices.
        Tutorial_Manager save = Saved(9, 37);
        save.ply_has_Knife = save.ply_has_Machete = true;
        WriteSave(save);
        Open("PrepareYourself_Scene");
        Prepare_Scr prepare = Get<Prepare_Scr>("Prepare_Manager");
        int gold = 37;
        foreach (var (item, key) in new[] { ("Handgun Ammo", "HG"), ("Crossbow Bolt", "CB"), ("Knife Sharpness", "Knife"), ("Machete Sharpness", "Machete"), ("Player Health", "FirstAid") })
        {
            prepare.ChooseItem(item);
            prepare.IncreaseDecrease_Pressed("Increase");
            // The price is read from the cost text after dropping its first two characters, so "G
            // 5" gives 5.
            gold -= int.Parse(TextOf(key + "_Gold_Cost_Txt").Substring(2));
            Assert.Equal(("1", "GOLD\n" + gold), (TextOf(key + "_Ammo_Txt"), TextOf("PlayerGold_Txt")));
        }
        Assert.Equal(0, gold);
        // With 0 gold left, Increase changes neither the count nor the gold.
        prepare.IncreaseDecrease_Pressed("Increase");
        Assert.Equal(("1", "GOLD\n0"), (TextOf("FirstAid_Ammo_Txt"), TextOf("PlayerGold_Txt")));
        prepare.IncreaseDecrease_Pressed("Decrease");
        // The first Decrease refunds the first aid (count 1 → 0, gold 0 → 20). The second finds a
        // count of 0 and changes nothing, so first aid costs 20.
        prepare.IncreaseDecrease_Pressed("Decrease");
        Assert.Equal(("0", "GOLD\n20"), (TextOf("FirstAid_Ammo_Txt"), TextOf("PlayerGold_Txt")));
    }

    [Fact]
    public void I1_store_refuses_by_default_and_an_approved_purchase_writes_both_saves()
    {
        WriteSave(Saved(3, 40));
        Open("IAP_Scene");
        IAPScene_Scr iap = Get<IAPScene_Scr>("IAPScene_Manager");
        Vector3 centre = Pos("ScreenCenterPos"), hide = Pos("HidePosition");
        Assert.False(Get<Image>("IAP_Magnum_BoughtIcon").enabled);
        iap.ChooseIAP("Buy Magnum");
        Assert.Equal(("THE MAGNUM", centre), (TextOf("IAP_SelectedItem_Txt"), Pos("IAP_AskFrame")));
        iap.Iap_Later();
        Assert.Equal(hide, Pos("IAP_AskFrame"));

        iap.ChooseIAP("Buy Magnum");
        // With no approval set, the purchase fails. The failure frame replaces the ask frame and
        // neither the save nor CanDelete.prt is written.
        iap.Iap_Buy();
        Assert.Equal((hide, centre), (Pos("IAP_AskFrame"), Pos("IAP_PurchaseFailed")));
        Assert.False(Get<Image>("IAP_Magnum_BoughtIcon").enabled);
        Assert.False(ReadSave().ply_has_Magnum || File.Exists(dataPath + "/CanDelete.prt"));
        iap.IAP_Hide_PurchaseFailed();
        Assert.Equal(hide, Pos("IAP_PurchaseFailed"));

        // From here the store approves purchases, so the same Buy succeeds.
        UnityPurchasing.approvePurchases = true;
        iap.ChooseIAP("Buy Magnum");
        iap.Iap_Buy();
        Assert.True(Get<Image>("IAP_Magnum_BoughtIcon").enabled);
        Assert.Equal((centre, hide, "THE MAGNUM"), (Pos("IAP_ThankYouForPurchasingFrame"), Pos("IAP_AskFrame"), TextOf("IAP_BoughtItem_Txt")));
        Tutorial_Manager save = ReadSave();
        // Only ply_has_Magnum changes. Level, gold and held weapon keep their saved values.
        Assert.Equal((true, false, 3, 40, "Crossbow"), (save.ply_has_Magnum, save.ply_has_Shotgun, save.loc, save.ply_Gold, save.nowHoldingWeapon));
        // A bought item is also recorded in a second file that holds an IAP_Save.
        using (FileStream file = File.OpenRead(dataPath + "/CanDelete.prt"))
        {
            var iapSave = (IAP_Save)new BinaryFormatter().Deserialize(file);
            Assert.Equal((true, false), (iapSave.iAP_bought_Magnum, iapSave.iAP_bought_Shotgun));
        }
        iap.Iap_Bought_Okay_Pressed();
        Assert.Equal(hide, Pos("IAP_ThankYouForPurchasingFrame"));

        iap.GoBack();
        Frames();
        Assert.Equal("PrepareYourself_Scene", ActiveScene);
    }

    [Fact]
    public void D1_trade_buys_with_gold_and_a_finished_ad_saves_it()
    {
        Tutorial_Manager save = Saved(6, 100);
        save.ply_Handgun_Ammos = 3;
        save.ply_Health = 2;
        WriteSave(save);
        // NowScene names the map that LoadNextMap loads at the end, which is Map6 here.
        PlayerPrefs.SetString("NowScene", "Map6");
        EngineHost.RegisterResource("1_Gui/LoadingScreen", new GameObject("LoadingScreen"));
        Open("Trade_Scene");
        // Every item's stock starts between 1 and 100.
        foreach (string item in Items) Assert.InRange(int.Parse(Stock(item)), 1, 100);
        Assert.Equal(("100", "3", "2", "5"), (TextOf("Gold_Amt_Txt"), TextOf("HGAmmo_Player_Amt_Txt"), TextOf("Healthpack_Player_Amt_Txt"), TextOf("HGAmmo_Cost_Txt")));
        Assert.Null(GameObject.Find("WatchVideo_Btn"));

        // Dec_Btn buys one: the gold goes 100 → 95 at the shown cost of 5, and the player's ammo
        // goes 3 → 4.
        Trade("HGAmmo", "Dec_Btn");
        Assert.Equal(("95", "4"), (TextOf("Gold_Amt_Txt"), TextOf("HGAmmo_Player_Amt_Txt")));
        Assert.NotNull(GameObject.Find("buySquareClone"));
        // After a buy, Skip is hidden and only the video button remains, so the trade is kept only
        // by watching.
        Assert.Equal((false, true), (GameObject.Find("Skip_Btn") != null, GameObject.Find("WatchVideo_Btn") != null));
        // A health pack costs more than the 95 gold left, so the refusal message appears and both
        // counts stay as they were.
        Trade("Healthpack", "Dec_Btn");
        Assert.NotNull(GameObject.Find("NotEnoughGold_Txt"));
        Assert.Equal(("95", "2"), (TextOf("Gold_Amt_Txt"), TextOf("Healthpack_Player_Amt_Txt")));

        TradeScene_Scr trade = Get<TradeScene_Scr>("Trade_Manager");
        Advertisement.result = ShowResult.Failed;
        trade.WatchVideoPressed();
        Assert.True(Get<Text>("WatchVideo_Txt").enabled);
        Assert.NotNull(GameObject.Find("Skip_Btn"));
        // A failed ad keeps the buttons and leaves the saved gold at the value before the trade.
        Assert.Equal(100, ReadSave().ply_Gold);
        Advertisement.result = ShowResult.Finished;
        trade.WatchVideoPressed();
        save = ReadSave();
        // The finished ad saves the trade: 95 gold and 4 ammo, while the other fields keep their
        // values.
        Assert.Equal((95, 4, 2, 6, "Crossbow", true, false), (save.ply_Gold, save.ply_Handgun_Ammos, save.ply_Health, save.loc, save.nowHoldingWeapon, save.ply_has_Crossbow, save.ply_has_Magnum));
        Assert.Null(GameObject.Find("TradeButtons"));
        Assert.Equal(Pos("ScreenCenterPos"), Pos("Continue_Btn"));

        trade.LoadNextMap();
        Frames();
        Assert.Equal("Map6", ActiveScene);
    }

    [Fact]
    public void Trade_stock_limits_what_is_bought_and_given_back()
    {
        WriteSave(Saved(6, 1000));
        Open("Trade_Scene");
        string stock = Stock("HGAmmo");
        int n = int.Parse(stock);
        // n + 1 presses: the last finds the stock empty and does nothing. Gold (1000 − 5n, at
        // least 500) is still enough, so no gold message shows.
        for (int i = 0; i <= n; i++) Trade("HGAmmo", "Dec_Btn");
        Assert.Equal(("0", stock, (1000 - 5 * n).ToString()), (Stock("HGAmmo"), TextOf("HGAmmo_Player_Amt_Txt"), TextOf("Gold_Amt_Txt")));
        Assert.Null(GameObject.Find("NotEnoughGold_Txt"));
        Assert.Equal(1, GameObject.Find("HGAmmo_Player").transform.GetChild(0).childCount);

        // n + 1 returns: the last finds the player's count at 0 and changes nothing.
        for (int i = 0; i <= n; i++) Trade("HGAmmo", "Inc_Btn");
        Frames();
        // Giving everything back restores the stock and refunds the full 5n gold.
        Assert.Equal((stock, "0", "1000"), (Stock("HGAmmo"), TextOf("HGAmmo_Player_Amt_Txt"), TextOf("Gold_Amt_Txt")));
        Assert.Null(GameObject.Find("buySquareClone"));
        // With nothing bought, Skip returns and the video button goes.
        Assert.Equal((true, false), (GameObject.Find("Skip_Btn") != null, GameObject.Find("WatchVideo_Btn") != null));
    }
}
