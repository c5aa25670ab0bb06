/*
 * Runs the in-app purchase screen. On start it reads the binary save file into fields and marks
 * owned weapons with icons, then reacts to UI button calls. ChooseIAP writes the chosen item's
 * label into the selected-item text and moves the ask frame to the center, and Iap_Buy reads that
 * label back to pick the purchase call on UnityIAP_Scr. Iap_Purchase_Successful updates the
 * ownership flags or gold, shows the thank-you frame, refreshes the icons and rewrites the whole
 * save. Frames are shown and hidden only by moving them between the ScreenCenterPos and
 * HidePosition objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class IAPScene_Scr : MonoBehaviour {

    /// <summary>
    /// Plays the button sounds. It is set in Start, so every handler that plays a sound needs Start
    /// to have run first.
    /// </summary>
    TransitionAudio_Scr transitionAudio_Scr;

    // --- Images
    UnityEngine.UI.Image iAP_Magnum_BoughtIcon;
    UnityEngine.UI.Image iAP_Shotgun_BoughtIcon;
    UnityEngine.UI.Image iAP_Katana_BoughtIcon;
    UnityEngine.UI.Image iAP_Axe_BoughtIcon;

    // --- Save File Variables
    int PlayerGold;
    /// <summary>
    /// Save values that this screen does not change are kept only so CreateSaveFile can write them
    /// back. Without them, a purchase would reset level, health, ammo and the other saved values in
    /// the rewritten file.
    /// </summary>
    int DropGold;
    int PlayerHealth;
    int nowLevel;
    string nowHoldWeap;
    int PlayerReward;
    bool RewardTaken;
    int now_Handgun_Amount;
    int now_Magnum_Amount;
    int now_Shotgun_Amount;
    int now_Crossbow_Amount;
    int now_Knife_Amount;
    int now_Machete_Amount;
    int now_Katana_Amount;
    int now_Axe_Amount;
    /// <summary>
    /// These flags are public because IAP_Save_Scr.Save reads the four purchasable ones directly
    /// from this component.
    /// </summary>
    public bool has_Handgun;
    public bool has_Magnum;
    public bool has_Shotgun;
    public bool has_Crossbow;
    public bool has_Knife;
    public bool has_Machete;
    public bool has_Katana;
    public bool has_Axe;

    // Use this for initialization
    void Start () {

        // GameObject.Find matches only active objects by name, so each named object here must
        // exist and be active in the scene, or the GetComponent call fails on a null reference.
        transitionAudio_Scr = GameObject.Find("Transition_Audio").GetComponent<TransitionAudio_Scr>();

        // --- Images
        iAP_Magnum_BoughtIcon = GameObject.Find("IAP_Magnum_BoughtIcon").GetComponent<Image>();
        iAP_Shotgun_BoughtIcon = GameObject.Find("IAP_Shotgun_BoughtIcon").GetComponent<Image>();
        iAP_Katana_BoughtIcon = GameObject.Find("IAP_Katana_BoughtIcon").GetComponent<Image>();
        iAP_Axe_BoughtIcon = GameObject.Find("IAP_Axe_BoughtIcon").GetComponent<Image>();

        // Must run after the icon lookups above, because it ends by enabling or disabling those
        // icons.
        SetUpAtStart();

    }

    /// <summary>
    /// If no save file exists, every field keeps its default (false, 0 or null), so all four bought
    /// icons end up hidden.
    /// </summary>
    void SetUpAtStart()
    {
        // --- Load Save File
        if (File.Exists(Application.persistentDataPath + "/Garbage.prt"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/Garbage.prt", FileMode.Open);
            // The file is closed even when it can't be read.
            Tutorial_Manager saveData;
            try { saveData = (Tutorial_Manager)bf.Deserialize(file); }
            finally { file.Close(); }
            // Every saved value is copied into a field so that CreateSaveFile can later rebuild
            // the file in full.
            RewardTaken = saveData.reward_Taken;
            nowLevel = saveData.loc;
            nowHoldWeap = saveData.nowHoldingWeapon;
            has_Handgun = saveData.ply_has_Handgun;
            has_Magnum = saveData.ply_has_Magnum;
            has_Shotgun = saveData.ply_has_Shotgun;
            has_Crossbow = saveData.ply_has_Crossbow;
            has_Knife = saveData.ply_has_Knife;
            has_Machete = saveData.ply_has_Machete;
            has_Katana = saveData.ply_has_Katana;
            has_Axe = saveData.ply_has_Axe;
            now_Handgun_Amount = saveData.ply_Handgun_Ammos;
            now_Magnum_Amount = saveData.ply_Magnum_Ammos;
            now_Shotgun_Amount = saveData.ply_Shotgun_Ammos;
            now_Crossbow_Amount = saveData.ply_Crossbow_Ammos;
            now_Knife_Amount = saveData.ply_Knife_Ammos;
            now_Machete_Amount = saveData.ply_Machete_Ammos;
            now_Katana_Amount = saveData.ply_Katana_Ammos;
            now_Axe_Amount = saveData.ply_Axe_Ammos;
            PlayerGold = saveData.ply_Gold;
            DropGold = saveData.DropGoldAmount;
            PlayerHealth = saveData.ply_Health;
        }

        CheckItemsBoughtImages();
       
    }

    /// <summary>
    /// IAPtype carries a "Buy " prefix that the purchase callback's names lack. An already owned
    /// weapon is ignored, so its ask frame never opens, while gold can be chosen any number of
    /// times; an unknown string changes nothing. The label set here is the only link to Iap_Buy, so
    /// its text must match the strings Iap_Buy compares against.
    /// </summary>
    public void ChooseIAP(string IAPtype)
    {
        GameObject selectedItemTxt = GameObject.Find("IAP_SelectedItem_Txt");

        if(IAPtype == "Buy Magnum")
        {
            if (!has_Magnum)
            {
                selectedItemTxt.GetComponent<Text>().text = "THE MAGNUM";
                Iap_Frame_MoveToCenter();
            }
        }
        else if(IAPtype == "Buy Shotgun")
        {
            if (!has_Shotgun)
            {
                selectedItemTxt.GetComponent<Text>().text = "THE SHOTGUN";
                Iap_Frame_MoveToCenter();
            }
        }
        else if (IAPtype == "Buy Katana")
        {
            if (!has_Katana)
            {
                selectedItemTxt.GetComponent<Text>().text = "THE KATANA";
                Iap_Frame_MoveToCenter();
            }
        }
        else if (IAPtype == "Buy Axe")
        {
            if (!has_Axe)
            {
                selectedItemTxt.GetComponent<Text>().text = "THE AXE";
                Iap_Frame_MoveToCenter();
            }
        }
        else if(IAPtype == "Buy 3000 Gold")
        {
            selectedItemTxt.GetComponent<Text>().text = "3000 GOLD";
            Iap_Frame_MoveToCenter();
        }
    }

    /// <summary>
    /// Does not touch the label, so the caller sets it first and the frame opens showing the right
    /// item.
    /// </summary>
    void Iap_Frame_MoveToCenter()
    {
        transitionAudio_Scr.AudioTrans_Play("Btn Press");
        GameObject iapAskFrame = GameObject.Find("IAP_AskFrame");
        Vector3 centerPos = GameObject.Find("ScreenCenterPos").transform.position;
        iapAskFrame.transform.position = centerPos;
    }

    /// <summary>
    /// Reads back the label that ChooseIAP set, and if it matches none of the five strings, no
    /// purchase starts. Flags and gold are not changed here.
    /// </summary>
    public void Iap_Buy()
    {
        transitionAudio_Scr.AudioTrans_Play("Btn Press");
        GameObject selectedItemTxt = GameObject.Find("IAP_SelectedItem_Txt");
        string selectedItem = selectedItemTxt.GetComponent<Text>().text;
        UnityIAP_Scr iapMng = GameObject.Find("UnityIAP").GetComponent<UnityIAP_Scr>();

        if (selectedItem == "THE MAGNUM")
        {
            iapMng.Buy_Magnum();
        }
        else if (selectedItem == "THE SHOTGUN") 
        {
            iapMng.Buy_Shotgun();
        }
        else if (selectedItem == "THE KATANA")
        {
            iapMng.Buy_Katana();
        }
        else if (selectedItem == "THE AXE")
        {
            iapMng.Buy_Axe();
        }
        else if (selectedItem == "3000 GOLD")
        {
            iapMng.Buy_CoinsSetOne();
        }

    }

    /// <summary>
    /// _IapItem uses short names such as "Magnum" or "3000 Gold", not the "Buy ..." strings. Gold
    /// adds up on each call: 500 becomes 3500, and a second purchase makes it 6500. An unknown name
    /// changes no state, but the save is still rewritten.
    /// </summary>
    public void Iap_Purchase_Successful(string _IapItem)
    {

        transitionAudio_Scr.AudioTrans_Play("Btn Press");

        if (_IapItem == "Magnum")
        {
            has_Magnum = true;
        }
        else if (_IapItem == "Shotgun")
        {
            has_Shotgun = true;
        }
        else if (_IapItem == "Katana")
        {
            has_Katana = true;
        }
        else if (_IapItem == "Axe")
        {
            has_Axe = true;
        }
        else if (_IapItem == "3000 Gold")
        {
            PlayerGold += 3000;
        }

        // The flags must be set before CreateSaveFile runs, since both the main save and
        // IAP_Save_Scr.Save take the new values from these fields.
        Iap_ItemBoughtShow(_IapItem);
        CheckItemsBoughtImages();
        CreateSaveFile();

    }

    /// <summary>
    /// Closes the ask frame without buying. The selected-item label keeps its text until ChooseIAP
    /// overwrites it.
    /// </summary>
    public void Iap_Later()
    {
        transitionAudio_Scr.AudioTrans_Play("Ammo Sub Press");
        GameObject iapAskFrame = GameObject.Find("IAP_AskFrame");
        Vector3 hidePos = GameObject.Find("HidePosition").transform.position;
        iapAskFrame.transform.position = hidePos;
    }

    /// <summary>
    /// Swaps the ask frame for the thank-you frame and names the item there. An unknown name leaves
    /// the text from the previous purchase.
    /// </summary>
    public void Iap_ItemBoughtShow(string boughtItem)
    {
        Vector3 centerPos = GameObject.Find("ScreenCenterPos").transform.position;
        Vector3 hidePos = GameObject.Find("HidePosition").transform.position;
        GameObject thankYouForPurchasingFrame = GameObject.Find("IAP_ThankYouForPurchasingFrame");
        GameObject IAPaskFrame = GameObject.Find("IAP_AskFrame");
        thankYouForPurchasingFrame.transform.position = centerPos;
        IAPaskFrame.transform.position = hidePos;
        Text boughtItemText = GameObject.Find("IAP_BoughtItem_Txt").GetComponent<UnityEngine.UI.Text>();
    
        switch (boughtItem)
        {
            case "Magnum":
                boughtItemText.text = "THE MAGNUM";
                break;

            case "Shotgun":
                boughtItemText.text = "THE SHOTGUN";
                break;

            case "Katana":
                boughtItemText.text = "THE KATANA";
                break;

            case "Axe":
                boughtItemText.text = "THE AXE";
                break;

            case "3000 Gold":
                // Uses a lowercase "Gold", unlike the "3000 GOLD" label of the ask frame.
                boughtItemText.text = "3000 Gold";
                break;
        }

    }

    /// <summary>
    /// Only hides the thank-you frame, because the purchase was already saved in
    /// Iap_Purchase_Successful.
    /// </summary>
    public void Iap_Bought_Okay_Pressed()
    {
        transitionAudio_Scr.AudioTrans_Play("Btn Press");
        Vector3 hidePos = GameObject.Find("HidePosition").transform.position;
        GameObject thankYouForPurchasingFrame = GameObject.Find("IAP_ThankYouForPurchasingFrame");
        thankYouForPurchasingFrame.transform.position = hidePos;
    }

    /// <summary>
    /// Replaces the ask frame with the failure frame; no flags, gold or files change.
    /// </summary>
    public void IAP_Show_PurchaseFailed()
    {
        transitionAudio_Scr.AudioTrans_Play("Ammo Sub Press");
        Vector3 centerPos = GameObject.Find("ScreenCenterPos").transform.position;
        Vector3 hidePos = GameObject.Find("HidePosition").transform.position;
        GameObject IAPaskFrame = GameObject.Find("IAP_AskFrame");
        GameObject purchaseFailedFrame = GameObject.Find("IAP_PurchaseFailed");
        IAPaskFrame.transform.position = hidePos;
        purchaseFailedFrame.transform.position = centerPos;
    }

    /// <summary>
    /// Plays no sound, unlike the other frame handlers.
    /// </summary>
    public void IAP_Hide_PurchaseFailed()
    {
        Vector3 hidePos = GameObject.Find("HidePosition").transform.position;
        GameObject purchaseFailedFrame = GameObject.Find("IAP_PurchaseFailed");
        purchaseFailedFrame.transform.position = hidePos;
    }

    /// <summary>
    /// Each icon's enabled state mirrors its flag, so calling this again after any change keeps the
    /// icons in step. Handgun, Crossbow, Knife and Machete have no icon here.
    /// </summary>
    void CheckItemsBoughtImages()
    {
        if (has_Magnum)
        {
            iAP_Magnum_BoughtIcon.enabled = true;
        }
        else
        {
            iAP_Magnum_BoughtIcon.enabled = false;
        }

        if (has_Shotgun)
        {
            iAP_Shotgun_BoughtIcon.enabled = true;
        }
        else
        {
            iAP_Shotgun_BoughtIcon.enabled = false;
        }

        if (has_Katana)
        {
            iAP_Katana_BoughtIcon.enabled = true;
        }
        else
        {
            iAP_Katana_BoughtIcon.enabled = false;
        }

        if (has_Axe)
        {
            iAP_Axe_BoughtIcon.enabled = true;
        }
        else
        {
            iAP_Axe_BoughtIcon.enabled = false;
        }
    }

    /// <summary>
    /// Replaces the save file with one built from the current fields, then writes the second file
    /// through IAP_Save_Scr. That component must be on the same GameObject.
    /// </summary>
    void CreateSaveFile()
    {
        if (File.Exists(Application.persistentDataPath + "/Garbage.prt"))
        {
            File.Delete(Application.persistentDataPath + "/Garbage.prt");
        }

        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Garbage.prt");
        Tutorial_Manager data = new Tutorial_Manager();
        data.reward_Taken = true;
        data.loc = nowLevel;
        data.nowHoldingWeapon = nowHoldWeap;
        data.ply_has_Handgun = has_Handgun;
        data.ply_has_Magnum = has_Magnum;
        data.ply_has_Shotgun = has_Shotgun;
        data.ply_has_Crossbow = has_Crossbow;
        data.ply_has_Knife = has_Knife;
        data.ply_has_Machete = has_Machete;
        data.ply_has_Katana = has_Katana;
        data.ply_has_Axe = has_Axe;
        data.ply_Handgun_Ammos = now_Handgun_Amount;
        data.ply_Magnum_Ammos = now_Magnum_Amount;
        data.ply_Shotgun_Ammos = now_Shotgun_Amount;
        data.ply_Crossbow_Ammos = now_Crossbow_Amount;
        data.ply_Knife_Ammos = now_Knife_Amount;
        data.ply_Machete_Ammos = now_Machete_Amount;
        data.ply_Katana_Ammos = now_Katana_Amount;
        data.ply_Axe_Ammos = now_Axe_Amount;
        data.ply_Gold = PlayerGold;
        data.DropGoldAmount = DropGold;
        data.ply_Health = PlayerHealth;
        // BinaryFormatter writes the whole Tutorial_Manager object, and SetUpAtStart reads the
        // file back as that same type.
        bf.Serialize(file, data);
        file.Close();

        // Create New File for checking datas in MainMenu
        gameObject.GetComponent<IAP_Save_Scr>().Save();
    }

    /// <summary>
    /// Leaves without saving, since purchases were already written when they succeeded.
    /// </summary>
    public void GoBack()
    {
        SceneManager.LoadScene("PrepareYourself_Scene");
    }

}
