// The scenes between levels as the host loads them: Loading, Video, Transition, Prepare, IAP and
// Trade, each built with the named objects its scripts look up when SceneManager loads it.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Base for the tests of these scenes. Its constructor makes each scene load build that scene's
/// objects by name, and its helpers read the stock texts and press the trade buttons.
/// </summary>
public abstract class BetweenTest : HostTest
{
    /// <summary>The trade items by the names of their *_Player, cost and count objects.</summary>
    protected static readonly string[] Items = { "HGAmmo", "SGAmmo", "MGAmmo", "KATAmmo", "MACHAmmo", "AXEAmmo", "Food", "Healthpack" };

    /// <summary>
    /// Assigns, rather than adds to, SceneManager.sceneLoaded, so this Build is the handler each
    /// load calls, keyed on the loaded scene's name.
    /// </summary>
    protected BetweenTest() { SceneManager.sceneLoaded = (s, m) => Build(s.name); }

    /// <summary>
    /// For example, Stock("HGAmmo") reads HGAmmo_Amount_Txt and Stock("Healthpack") reads
    /// HP_Amount_Txt.
    /// </summary>
    protected static string Stock(string item) { return TextOf(StockName(item)); }

    static string StockName(string item) { return (item == "Healthpack" ? "HP" : item) + "_Amount_Txt"; }

    /// <summary>Presses the Dec_Btn or Inc_Btn two levels below the item's key object.</summary>
    protected static void Trade(string key, string button)
    {
        // GetChild(0) is the Row that Build adds as the key object's only child, and the button is
        // looked up under it. The key must be the object's name in the scene, so Food is passed as
        // FOOD.
        Select(GameObject.Find(key).transform.GetChild(0).Find(button).gameObject);
        Get<TradeScene_Scr>("Trade_Manager").Trade_ButtonPressed();
    }

    static void Texts(params string[] names) { foreach (string n in names) Obj(n, typeof(Text)); }

    static void Plain(params string[] names) { foreach (string n in names) Obj(n); }

    static void Build(string scene)
    {
        if (scene == "Loading_Scene")
        {
            Texts("LevelTitle_Txt", "Level_Txt");
            Obj("Loading_Manager", typeof(LoadingScene_Scr));
        }
        else if (scene == "Video_Scene")
        {
            AudioObj("MainMenu_Audio", typeof(MainMenuAudio_Scr), 3);
            // Made only when no active object of that name is already in the scene, so one kept
            // from an earlier load is reused rather than doubled.
            if (GameObject.Find("UnityAds_Manager") == null) Obj("UnityAds_Manager", typeof(UnityAds_Scr));
            Transform frame = Obj("Video_Frame").transform;
            // The failure message and the star are built as children of Video_Frame.
            Obj("VideoFailed_Message", frame);
            Obj("VideoHealth_SheriffStar", frame);
            Texts("Take_Txt");
            Obj("VideoScene_Manager", typeof(VideoScene_Scr));
        }
        else if (scene == "TransitionScene")
        {
            AudioObj("Transition_Audio", typeof(TransitionAudio_Scr), 6);
            Texts("Stage0_RewardAmount", "Stage0_TotalGoldFound_Txt", "Stage0_TotalGold");
            Obj("Transition_Manager", typeof(Transition_Scr));
        }
        else if (scene == "PrepareYourself_Scene")
        {
            AudioObj("Transition_Audio", typeof(TransitionAudio_Scr), 6);
            // Each of the nine names gets two texts, for example HG_Ammo_Txt and HG_Gold_Cost_Txt.
            foreach (string p in new[] { "HG", "MG", "SG", "CB", "Knife", "Machete", "Katana", "FireAxe", "FirstAid" }) Texts(p + "_Ammo_Txt", p + "_Gold_Cost_Txt");
            Texts("PlayerGold_Txt", "ScavengerMessage_Txt");
            string[] buttons = { "HandgunAmmo_Btn", "MagnumAmmo_Btn", "ShotgunAmmo_Btn", "CrossbowAmmo_Btn", "Knife_Sharpen_Btn", "Machete_Sharpen_Btn", "Katana_Sharpen_Btn", "Axe_Sharpen_Btn", "FirstAid_Btn" };
            // Gives the nine buttons distinct positions 100 apart on x, from 100 for the first to
            // 900 for the ninth, all at y 50.
            for (int i = 0; i < buttons.Length; i++) Obj(buttons[i], typeof(Image)).transform.position = new Vector3(100 * i + 100, 50, 0);
            Plain("Scavenger_Select_Marker");
            Obj("Prepare_Manager", typeof(Prepare_Scr));
        }
        else if (scene == "IAP_Scene")
        {
            AudioObj("Transition_Audio", typeof(TransitionAudio_Scr), 6);
            foreach (string w in new[] { "Magnum", "Shotgun", "Katana", "Axe" }) Obj("IAP_" + w + "_BoughtIcon", typeof(Image));
            Texts("IAP_SelectedItem_Txt", "IAP_BoughtItem_Txt");
            Plain("IAP_AskFrame", "IAP_ThankYouForPurchasingFrame", "IAP_PurchaseFailed");
            Obj("ScreenCenterPos").transform.position = new Vector3(960, 540, 0);
            Obj("HidePosition").transform.position = new Vector3(0, -2000, 0);
            Obj("UnityIAP", typeof(UnityIAP_Scr));
            Obj("IAPScene_Manager", typeof(IAPScene_Scr), typeof(IAP_Save_Scr));
        }
        else if (scene == "Trade_Scene")
        {
            AudioObj("MainMenu_Audio", typeof(MainMenuAudio_Scr), 3);
            // The Text is on a child of WatchVideo_Btn, not on the button itself.
            Obj("WatchVideo_Txt", Obj("WatchVideo_Btn").transform, typeof(Text));
            Plain("Continue_Btn", "Skip_Btn", "NotEnoughGold_Txt", "Buy_Square", "Gold_Player", "Player_Image", "Tradesmen_Image",
                "PlayerInv", "TradeTitle_Txt", "BorderLines", "Canvas");
            Obj("ScreenCenterPos").transform.position = new Vector3(960, 540, 0);
            Transform tradeButtons = Obj("TradeButtons").transform;
            foreach (string x in Items)
            {
                // Each item gets a key object under TradeButtons (FOOD for Food) with a Row child
                // holding Dec_Btn and Inc_Btn, the same path that Trade walks.
                Transform row = Obj("Row", Obj(x == "Food" ? "FOOD" : x, tradeButtons).transform).transform;
                Obj("Dec_Btn", row);
                Obj("Inc_Btn", row);
                Obj("Slot", Obj(x + "_Player").transform);
                // For HGAmmo these are HGAmmo_Cost_Txt, HGAmmo_Player_Amt_Txt and
                // HGAmmo_Amount_Txt.
                Texts(x + "_Cost_Txt", x + "_Player_Amt_Txt", StockName(x));
            }
            Texts("Gold_Amt_Txt");
            // As in every branch, the manager object is made last, once all the named objects
            // above exist. Trade looks up its TradeScene_Scr by this name.
            Obj("Trade_Manager", typeof(SaveLoad_Scr), typeof(UnityAds_Scr), typeof(TradeScene_Scr));
        }
    }
}
