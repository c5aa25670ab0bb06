/*
 * Runs the shop screen shown between levels. On start it loads the player's saved state from a
 * binary file in the persistent data folder, then fills in the scene's gold, count and price
 * labels and tints each item button by ownership. UI buttons call ChooseItem to move a marker onto
 * an item and write the item's name into the message text. IncreaseDecrease_Pressed later reads
 * that same text to decide which count to change, trading gold at fixed prices. Each Goto_ method
 * writes the whole state back to the same file before loading another scene, and Start must run
 * first because it sets the prices, loads the data and finds the audio script.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Prepare_Scr : MonoBehaviour
{
    /// <summary>
    /// Found by object name in Start. ChooseItem and every successful count change play a sound
    /// through it, so those handlers need Start to have run first.
    /// </summary>
    private TransitionAudio_Scr transitionAudio_Scr;

    // To be sent to the 'Scavenger' page.
    private int PlayerGold;
    /// <summary>
    /// Loaded from the save and written back unchanged; nothing in this class shows or spends it.
    /// </summary>
    private int DropGold;
    /// <summary>
    /// Shown and traded as the first aid item. Increase raises it only up to 100, and Decrease
    /// lowers it only down to 0.
    /// </summary>
    private int PlayerHealth;

    /// <summary>
    /// Level and held weapon are carried through: read in SetAt_Start and copied back by
    /// CreateSaveFile without any change here.
    /// </summary>
    private int nowLevel;
    private string nowHoldWeap;

    private int PlayerReward;
    /// <summary>
    /// Copied from the save and back in the same way; no other method here reads or changes it.
    /// </summary>
    private bool RewardTaken;

    /// <summary>
    /// Gold cost of one unit of each item. Each price is shown on its cost label and used both to
    /// charge on Increase and to refund on Decrease, so changing one value changes buying and
    /// selling alike.
    /// </summary>
    private  int HandgunAmmos_Price;
    private  int ShotgunAmmos_Price;
    private  int MagnumAmmos_Price;
    private  int CrossbowAmmos_Price;
    private  int Sharpen_Knife_Price;
    private  int Sharpen_Machete_Price;
    private  int Sharpen_FireAxe_Price;
    private  int Sharpen_Katana_Price;
    private  int FirstAid_Price;

    /// <summary>
    /// Current count per item. It is loaded from the save, moved by exactly one per button press,
    /// and written back by CreateSaveFile.
    /// </summary>
    private int now_Handgun_Amount = 0;
    private int now_Magnum_Amount = 0;
    private  int now_Shotgun_Amount = 0;
    private  int now_Crossbow_Amount = 0;
    private  int now_Knife_Amount = 0;
    private  int now_Machete_Amount = 0;
    private  int now_Katana_Amount = 0;
    private  int now_Axe_Amount = 0;

    // Weapons owned.
    public bool has_Handgun = false;
    /// <summary>
    /// These ownership flags set the button tint and decide whether ChooseItem lets an item be
    /// selected. Start clears all of them before loading, so values set in the Inspector are
    /// replaced.
    /// </summary>
    public bool has_Magnum = false;
    public bool has_Shotgun = false;
    public bool has_Crossbow = false;
    public bool has_Knife = false;
    public bool has_Machete = false;
    public bool has_Katana = false;
    public bool has_Axe = false;

    /// <summary>
    /// Resets every field, then loads and displays. The order matters because Prepare_ScavengerPage
    /// reads the fields that SetAt_Start fills. With no save file the page shows zero gold and zero
    /// counts, and buttons are red unless a test key applies.
    /// </summary>
    void Start()
    {
        transitionAudio_Scr = GameObject.Find("Transition_Audio").GetComponent<TransitionAudio_Scr>();
        PlayerGold = 0;
        DropGold = 0;
        PlayerHealth = 0;

        nowLevel = 0;
        nowHoldWeap = string.Empty;

        PlayerReward = 0;
        RewardTaken = false;

        has_Handgun = false;
        has_Magnum = false;
        has_Shotgun = false;
        has_Crossbow = false;
        has_Knife = false;
        has_Machete = false;
        has_Katana = false;
        has_Axe = false;

        // With these prices, 12 gold buys one shotgun unit at 10, leaving 2, which then covers two
        // handgun units at 1 each.
        HandgunAmmos_Price = 1;
        ShotgunAmmos_Price = 10;
        MagnumAmmos_Price = 5;
        CrossbowAmmos_Price = 10;
        Sharpen_Knife_Price = 1;
        Sharpen_Machete_Price = 5;
        Sharpen_FireAxe_Price = 10;
        Sharpen_Katana_Price = 20;
        FirstAid_Price = 20;

        now_Handgun_Amount = 0;
        now_Magnum_Amount = 0;
        now_Shotgun_Amount = 0;
        now_Crossbow_Amount = 0;
        now_Knife_Amount = 0;
        now_Machete_Amount = 0;
        now_Katana_Amount = 0;
        now_Axe_Amount = 0;

        SetAt_Start();
        Prepare_ScavengerPage();
    }

    // Upon entering scene; find and load in player data; weapons, gold etc.
    void SetAt_Start()
    {
        // Without the file nothing is loaded, and the zero values set in Start remain.
        if (File.Exists(Application.persistentDataPath + "/Garbage.prt"))
        {
            // These loads into BinaryFormatter and FileStream are for storing game data files.
            BinaryFormatter btf = new BinaryFormatter();

            // Opens the file where player data is stored.
            FileStream fileSt = File.Open(Application.persistentDataPath + "/Garbage.prt", FileMode.Open);

            // tutManager will contain data loaded from file. The file is closed even when it can't be
            // read.
            Tutorial_Manager tutManager;
            // If deserialization throws, the stream is still closed and the exception leaves
            // Start, so Prepare_ScavengerPage does not run.
            try { tutManager = (Tutorial_Manager)btf.Deserialize(fileSt); }
            finally { fileSt.Close(); }

            // The loaded object is used only as a data holder. CreateSaveFile copies the same set
            // of values back into a new instance.
            RewardTaken = tutManager.reward_Taken;

            nowLevel = tutManager.loc;
            nowHoldWeap = tutManager.nowHoldingWeapon;
            has_Handgun = tutManager.ply_has_Handgun;
            has_Magnum = tutManager.ply_has_Magnum;
            has_Shotgun = tutManager.ply_has_Shotgun;
            has_Crossbow = tutManager.ply_has_Crossbow;
            has_Knife = tutManager.ply_has_Knife;
            has_Machete = tutManager.ply_has_Machete;
            has_Katana = tutManager.ply_has_Katana;
            has_Axe = tutManager.ply_has_Axe;

            now_Handgun_Amount = tutManager.ply_Handgun_Ammos;
            now_Magnum_Amount = tutManager.ply_Magnum_Ammos;
            now_Shotgun_Amount = tutManager.ply_Shotgun_Ammos;
            now_Crossbow_Amount = tutManager.ply_Crossbow_Ammos;
            now_Knife_Amount = tutManager.ply_Knife_Ammos;
            now_Machete_Amount = tutManager.ply_Machete_Ammos;
            now_Katana_Amount = tutManager.ply_Katana_Ammos;
            now_Axe_Amount = tutManager.ply_Axe_Ammos;

            // Hold on for a tic here; assing testing gold.
            if (PlayerPrefs.HasKey(("TestGold")))
            {
                // A value of "New" grants 500 extra gold once and is switched to "Used", so later
                // loads give only the saved amount. For example, a saved 30 becomes 530 on the
                // first load. Any other value, or no key at all, keeps the saved gold.
                string checkGold = PlayerPrefs.GetString("TestGold");
                if (checkGold == "New")
                {
                    PlayerGold = tutManager.ply_Gold + 500;
                    PlayerPrefs.SetString("TestGold", "Used");
                }
                else
                {
                    PlayerGold =    tutManager.ply_Gold;
                }
            }
            else
            {
                PlayerGold = tutManager.ply_Gold;
            }

            DropGold = tutManager.DropGoldAmount;
            PlayerHealth = tutManager.ply_Health;
        }
    }

    /// <summary>
    /// Pushes the loaded state into the UI, finding each label and button by its scene object name.
    /// A renamed or missing object makes its lookup fail here.
    /// </summary>
    void Prepare_ScavengerPage()
    {
        // Display the player gold amount & ammos.
        ShowAmount(PlayerGold, "HG_Ammo_Txt", now_Handgun_Amount);
        ShowAmount(PlayerGold, "MG_Ammo_Txt", now_Magnum_Amount);
        ShowAmount(PlayerGold, "SG_Ammo_Txt", now_Shotgun_Amount);
        ShowAmount(PlayerGold, "CB_Ammo_Txt", now_Crossbow_Amount);

        ShowAmount(PlayerGold, "Knife_Ammo_Txt", now_Knife_Amount);
        ShowAmount(PlayerGold, "Machete_Ammo_Txt", now_Machete_Amount);
        ShowAmount(PlayerGold, "Katana_Ammo_Txt", now_Katana_Amount);
        ShowAmount(PlayerGold, "FireAxe_Ammo_Txt", now_Axe_Amount);

        // Health goes through the same helper as the ammo counts and shows on the first aid label.
        ShowAmount(PlayerGold, "FirstAid_Ammo_Txt", PlayerHealth);

        // Display the price; per ammo & sharpness.
        GameObject.Find("HG_Gold_Cost_Txt").GetComponent<Text>().text = "G " + HandgunAmmos_Price.ToString();
        GameObject.Find("MG_Gold_Cost_Txt").GetComponent<Text>().text = "G " + MagnumAmmos_Price.ToString();
        GameObject.Find("SG_Gold_Cost_Txt").GetComponent<Text>().text = "G " + ShotgunAmmos_Price.ToString();
        GameObject.Find("CB_Gold_Cost_Txt").GetComponent<Text>().text = "G " + CrossbowAmmos_Price.ToString();
        GameObject.Find("Knife_Gold_Cost_Txt").GetComponent<Text>().text = "G " + Sharpen_Knife_Price.ToString();
        GameObject.Find("Machete_Gold_Cost_Txt").GetComponent<Text>().text = "G " + Sharpen_Machete_Price.ToString();
        GameObject.Find("Katana_Gold_Cost_Txt").GetComponent<Text>().text = "G " + Sharpen_Katana_Price.ToString();
        GameObject.Find("FireAxe_Gold_Cost_Txt").GetComponent<Text>().text = "G " + Sharpen_FireAxe_Price.ToString();
        GameObject.Find("FirstAid_Gold_Cost_Txt").GetComponent<Text>().text = "G " + FirstAid_Price.ToString();

        // Display the weapons owned.
        if (has_Handgun) { GameObject.Find("HandgunAmmo_Btn").GetComponent<Image>().color = Color.white; } // White = Player has the weapon.
        else { GameObject.Find("HandgunAmmo_Btn").GetComponent<Image>().color = Color.red; }

        // A "TestMag" key in PlayerPrefs, whatever its value, counts as owning the magnum for the
        // tint. ChooseItem uses the same test, so the two stay in step.
        if (has_Magnum || PlayerPrefs.HasKey("TestMag")) { GameObject.Find("MagnumAmmo_Btn").GetComponent<Image>().color = Color.white; }
        else { GameObject.Find("MagnumAmmo_Btn").GetComponent<Image>().color = Color.red; }

        // Same rule for the shotgun with the "TestShot" key.
        if (has_Shotgun || PlayerPrefs.HasKey("TestShot")) { GameObject.Find("ShotgunAmmo_Btn").GetComponent<Image>().color = Color.white; }
        else { GameObject.Find("ShotgunAmmo_Btn").GetComponent<Image>().color = Color.red; }

        if (has_Crossbow) { GameObject.Find("CrossbowAmmo_Btn").GetComponent<Image>().color = Color.white; }
        else { GameObject.Find("CrossbowAmmo_Btn").GetComponent<Image>().color = Color.red; }

        if (has_Knife) { GameObject.Find("Knife_Sharpen_Btn").GetComponent<Image>().color = Color.white; }
        else { GameObject.Find("Knife_Sharpen_Btn").GetComponent<Image>().color = Color.red; }

        if (has_Machete) { GameObject.Find("Machete_Sharpen_Btn").GetComponent<Image>().color = Color.white; }
        else { GameObject.Find("Machete_Sharpen_Btn").GetComponent<Image>().color = Color.red; }

        if (has_Katana) { GameObject.Find("Katana_Sharpen_Btn").GetComponent<Image>().color = Color.white; }
        else { GameObject.Find("Katana_Sharpen_Btn").GetComponent<Image>().color = Color.red; }

        if (has_Axe) { GameObject.Find("Axe_Sharpen_Btn").GetComponent<Image>().color = Color.white; }
        else { GameObject.Find("Axe_Sharpen_Btn").GetComponent<Image>().color = Color.red; }
    }

    /// <summary>
    /// Called with an item name. The name must match a case label in IncreaseDecrease_Pressed
    /// exactly, because the text written to the message label is what that method later switches
    /// on. Handgun Ammo, Crossbow Bolt and Player Health are selected without an ownership check.
    /// For a locked item the label gets a notice instead, which matches no case, so Increase and
    /// Decrease do nothing until an allowed item is chosen.
    /// </summary>
    public void ChooseItem(string itemType)
    {
        // If a weapon is not owned; can't sharpen it.
        Text ScavengerMessageText = GameObject.Find("ScavengerMessage_Txt").GetComponent<Text>();

        if (itemType == "Magnum Ammo") {
            if (has_Magnum || PlayerPrefs.HasKey("TestMag")) {
                Scavenger_MoveToPosition(GameObject.Find("MagnumAmmo_Btn").transform.position, itemType);
            }
            else {
                ScavengerMessageText.text = "Requires InApp Unlock";
            }
        }
        else if (itemType == "Shotgun Ammo") {
            if (has_Shotgun || PlayerPrefs.HasKey("TestShot")) {
                Scavenger_MoveToPosition(GameObject.Find("ShotgunAmmo_Btn").transform.position, itemType);
            }
            else {
                ScavengerMessageText.text = "Requires InApp Unlock" ;
            }
        }
        else if (itemType == "Handgun Ammo") { Scavenger_MoveToPosition(GameObject.Find("HandgunAmmo_Btn").transform.position, itemType); }
        else if (itemType == "Crossbow Bolt") { Scavenger_MoveToPosition(GameObject.Find("CrossbowAmmo_Btn").transform.position, itemType); }
        else if (itemType == "Knife Sharpness") {
            if (has_Knife) {
                Scavenger_MoveToPosition(GameObject.Find("Knife_Sharpen_Btn").transform.position, itemType);
            }
            else {
                // Locked knife shows a level notice rather than the unlock notice used by the
                // other locked items.
                ScavengerMessageText.text = "Get at Lvl " + 4.ToString() ;
            }
        }
        else if (itemType == "Katana Sharpness") {
            if (has_Katana) {
                Scavenger_MoveToPosition(GameObject.Find("Katana_Sharpen_Btn").transform.position, itemType);
            }
            else {
                ScavengerMessageText.text = "Requires InApp Unlock";
            }
        }
        else if (itemType == "Machete Sharpness") {
            if (has_Machete) {
                Scavenger_MoveToPosition(GameObject.Find("Machete_Sharpen_Btn").transform.position, itemType);
            }
            else {
                ScavengerMessageText.text = "Get at Lvl " + 7.ToString();
            }
        }
        else if (itemType == "Axe Sharpness") {
            if (has_Axe) {
                Scavenger_MoveToPosition(GameObject.Find("Axe_Sharpen_Btn").transform.position, itemType);
            }
            else {
                ScavengerMessageText.text = "Requires InApp Unlock"; 
            }
        }
        else if (itemType == "Player Health") {
            // No requirement for this item; it is first aid.
            Scavenger_MoveToPosition(GameObject.Find("FirstAid_Btn").transform.position, itemType);
        }

        // Plays on every call, including locked and unrecognised items.
        transitionAudio_Scr.AudioTrans_Play("Btn Press");
    }

    /// <summary>
    /// Moves the marker onto the chosen button's position and stores the item name in the message
    /// text. That text acts as the current selection for IncreaseDecrease_Pressed.
    /// </summary>
    void Scavenger_MoveToPosition(Vector3 _ItemButton_Position, string _itemName)
    {
        GameObject Scavenger_Select_Marker = GameObject.Find("Scavenger_Select_Marker");
        Text ScavengerMessageText = GameObject.Find("ScavengerMessage_Txt").GetComponent<Text>();

        Scavenger_Select_Marker.transform.position = _ItemButton_Position;
        ScavengerMessageText.text = _itemName;
    }

    /// <summary>
    /// Each press changes the selected item's count by exactly one. Increase needs gold at least
    /// equal to the unit price and subtracts it. Decrease needs a count above zero and refunds the
    /// same price, so a buy followed by a sell leaves gold unchanged. Any _btn value other than
    /// "Increase" or "Decrease" does nothing.
    /// </summary>
    public void IncreaseDecrease_Pressed(string _btn)
    {
        // The selection comes from the displayed text, so anything else that writes to this label
        // also changes what the buttons act on.
        string getItem = GameObject.Find("ScavengerMessage_Txt").GetComponent<Text>().text;

        if (_btn == "Increase")
        {
            switch(getItem)
            {
                case "Handgun Ammo":
                    // With 3 gold, three presses buy three handgun units and leave 0 gold. A
                    // fourth press fails this check, and no sound plays.
                    if (PlayerGold >= HandgunAmmos_Price) {
                        now_Handgun_Amount += 1;
                        PlayerGold -= HandgunAmmos_Price;
                        ShowAmount(PlayerGold, "HG_Ammo_Txt", now_Handgun_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Add Press");
                    }
                    break;
                case "Magnum Ammo":
                    if (PlayerGold >= MagnumAmmos_Price) {
                        now_Magnum_Amount += 1;
                        PlayerGold -= MagnumAmmos_Price;
                        ShowAmount(PlayerGold, "MG_Ammo_Txt", now_Magnum_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Add Press");
                    }
                    break;
                    case "Shotgun Ammo":
                    if (PlayerGold >= ShotgunAmmos_Price) {
                        now_Shotgun_Amount += 1;
                        PlayerGold -= ShotgunAmmos_Price;
                        ShowAmount(PlayerGold, "SG_Ammo_Txt", now_Shotgun_Amount);
                        // Shotgun purchases use their own sound, while the blade items share the
                        // sharpen sound.
                        transitionAudio_Scr.AudioTrans_Play("AmmoShotgun Add Press");
                    }
                    break;
                    case "Crossbow Bolt":
                    if (PlayerGold >= CrossbowAmmos_Price) {
                        now_Crossbow_Amount += 1;
                        PlayerGold -= CrossbowAmmos_Price;
                        ShowAmount(PlayerGold, "CB_Ammo_Txt", now_Crossbow_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Add Press");
                    }
                    break;

                    case "Knife Sharpness":
                    if (PlayerGold >= Sharpen_Knife_Price) {
                        now_Knife_Amount += 1;
                        PlayerGold -= Sharpen_Knife_Price;
                        ShowAmount(PlayerGold, "Knife_Ammo_Txt", now_Knife_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Blade_Sharpen");
                    }
                    break;
                    case "Machete Sharpness":
                    if (PlayerGold >= Sharpen_Machete_Price) {
                        now_Machete_Amount += 1;
                        PlayerGold -= Sharpen_Machete_Price;
                        ShowAmount(PlayerGold, "Machete_Ammo_Txt", now_Machete_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Blade_Sharpen");
                    }
                    break;
                    case "Katana Sharpness":
                    if (PlayerGold >= Sharpen_Katana_Price) {
                        now_Katana_Amount += 1;
                        PlayerGold -= Sharpen_Katana_Price;
                        ShowAmount(PlayerGold, "Katana_Ammo_Txt", now_Katana_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Blade_Sharpen");
                    }
                    break;
                    case "Axe Sharpness":
                    if (PlayerGold >= Sharpen_FireAxe_Price) {
                        now_Axe_Amount += 1;
                        PlayerGold -= Sharpen_FireAxe_Price;
                        ShowAmount(PlayerGold, "FireAxe_Ammo_Txt", now_Axe_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Blade_Sharpen");
                    }
                    break;
                    case "Player Health":
                    // Health is the only item with an upper limit, and it stops at 100. For
                    // example, health 99 with 45 gold becomes 100 with 25 gold, and the next press
                    // is refused though gold remains.
                    if (PlayerGold >= FirstAid_Price && PlayerHealth < 100) {
                        PlayerHealth += 1;
                        PlayerGold -= FirstAid_Price;
                    ShowAmount(PlayerGold, "FirstAid_Ammo_Txt", PlayerHealth);
                        transitionAudio_Scr.AudioTrans_Play("Ammo_HealthHeal");
                    }
                    break;
                default:
                    break;
            }
        } // Increase button.

        if (_btn == "Decrease")
        {
            switch(getItem)
            {
                case "Handgun Ammo":
                    // Refunds the current unit price for each unit removed, down to zero. For
                    // example, 2 handgun units with 5 gold become 1 unit with 6 gold.
                    if (now_Handgun_Amount > 0) {
                        now_Handgun_Amount -= 1;
                        PlayerGold += HandgunAmmos_Price;
                        ShowAmount(PlayerGold, "HG_Ammo_Txt", now_Handgun_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Sub Press");
                    }
                    break;
                    case "Magnum Ammo":
                    if (now_Magnum_Amount > 0) {
                        now_Magnum_Amount -= 1;
                        PlayerGold += MagnumAmmos_Price;
                        ShowAmount(PlayerGold, "MG_Ammo_Txt", now_Magnum_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Sub Press");
                    }
                    break;
                    case "Shotgun Ammo":
                    if (now_Shotgun_Amount > 0) {
                        now_Shotgun_Amount -= 1;
                        PlayerGold += ShotgunAmmos_Price;
                        ShowAmount(PlayerGold, "SG_Ammo_Txt", now_Shotgun_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Sub Press");
                    }
                    break;
                    case "Crossbow Bolt":
                    if (now_Crossbow_Amount > 0) {
                        now_Crossbow_Amount -= 1;
                        PlayerGold += CrossbowAmmos_Price;
                        ShowAmount(PlayerGold, "CB_Ammo_Txt", now_Crossbow_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Sub Press");
                    }
                    break;

                    case "Knife Sharpness":
                    if (now_Knife_Amount > 0) {
                        now_Knife_Amount -= 1;
                        PlayerGold += Sharpen_Knife_Price;
                        ShowAmount(PlayerGold, "Knife_Ammo_Txt", now_Knife_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Sub Press");
                    }
                    break;
                    case "Machete Sharpness":
                    if (now_Machete_Amount > 0) {
                        now_Machete_Amount -= 1;
                        PlayerGold += Sharpen_Machete_Price;
                        ShowAmount(PlayerGold, "Machete_Ammo_Txt", now_Machete_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Sub Press");
                    }
                    break;
                    case "Katana Sharpness":
                    if (now_Katana_Amount > 0) {
                        now_Katana_Amount -= 1;
                        PlayerGold += Sharpen_Katana_Price;
                        ShowAmount(PlayerGold, "Katana_Ammo_Txt", now_Katana_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Sub Press");
                    }
                    break;
                    case "Axe Sharpness":
                    if (now_Axe_Amount > 0) {
                        now_Axe_Amount -= 1;
                        PlayerGold += Sharpen_FireAxe_Price;
                        ShowAmount(PlayerGold, "FireAxe_Ammo_Txt", now_Axe_Amount);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Sub Press");
                    }
                    break;
                    case "Player Health":
                    // Health can be sold down to zero, getting back the first aid price of 20 gold
                    // per point.
                    if (PlayerHealth > 0) {
                        PlayerHealth -= 1;
                        PlayerGold += FirstAid_Price;
                        ShowAmount(PlayerGold, "FirstAid_Ammo_Txt", PlayerHealth);
                        transitionAudio_Scr.AudioTrans_Play("Ammo Sub Press");
                    }
                    break;
                default:
                    break;
            }
        } // Decrease button.
    }

    /// <summary>
    /// Every call rewrites the shared gold label as well as the named count label, so one call
    /// after each change keeps both in step. The gold text is "GOLD" with the amount on the next
    /// line.
    /// </summary>
    void ShowAmount(int goldAmount, string _ammoType, int ammoAmount)
    {
        GameObject.Find("PlayerGold_Txt").GetComponent<Text>().text = "GOLD" + "\n" + goldAmount.ToString();
        GameObject.Find(_ammoType).GetComponent<Text>().text = ammoAmount.ToString();
    }

    /// <summary>
    /// Changes made on this page reach the file only through CreateSaveFile, so each scene change
    /// here saves before loading.
    /// </summary>
    public void Goto_IAP_Scene()
    {
        CreateSaveFile();
        SceneManager.LoadScene("IAP_Scene");
    }

    public void Goto_Video_Scene()
    {
        CreateSaveFile();
        SceneManager.LoadScene("Video_Scene");
    }

    public void Goto_Loading_Scene()
    {
        CreateSaveFile();
        SceneManager.LoadScene("Loading_Scene");
    }

    /// <summary>
    /// Replaces the save file with a new object built from the current fields, including gold after
    /// purchases and any test bonus. Any fields of Tutorial_Manager not assigned here keep the
    /// values a new instance starts with rather than those from the old file.
    /// </summary>
    void CreateSaveFile() {
        //Delete the saved game Binary file if it exists. This is the player data; gold etc.
        if (File.Exists(Application.persistentDataPath + "/Garbage.prt")) {
            File.Delete(Application.persistentDataPath + "/Garbage.prt");
        }

        // These loads into BinaryFormatter and FileStream are for storing game data files.
        BinaryFormatter btf = new BinaryFormatter();
        // Creates the file fresh after the delete above, at the same path SetAt_Start reads.
        FileStream fileSt = File.Create(Application.persistentDataPath + "/Garbage.prt");

        Tutorial_Manager tutManager = new Tutorial_Manager();
        // This tutManager will contain all the player data read at the start, with what was bought.
        tutManager.reward_Taken = RewardTaken;
        tutManager.loc = nowLevel;
        tutManager.nowHoldingWeapon = nowHoldWeap;
        tutManager.ply_has_Handgun = has_Handgun;
        tutManager.ply_has_Magnum = has_Magnum;
        tutManager.ply_has_Shotgun = has_Shotgun;
        tutManager.ply_has_Crossbow = has_Crossbow;
        tutManager.ply_has_Knife = has_Knife;
        tutManager.ply_has_Machete = has_Machete;
        tutManager.ply_has_Katana = has_Katana;
        tutManager.ply_has_Axe = has_Axe;

        tutManager.ply_Handgun_Ammos = now_Handgun_Amount;
        tutManager.ply_Magnum_Ammos = now_Magnum_Amount;
        tutManager.ply_Shotgun_Ammos = now_Shotgun_Amount;
        tutManager.ply_Crossbow_Ammos = now_Crossbow_Amount;
        tutManager.ply_Knife_Ammos = now_Knife_Amount;
        tutManager.ply_Machete_Ammos = now_Machete_Amount;
        tutManager.ply_Katana_Ammos = now_Katana_Amount;
        tutManager.ply_Axe_Ammos = now_Axe_Amount;

        tutManager.ply_Gold = PlayerGold;
        tutManager.DropGoldAmount = DropGold;
        tutManager.ply_Health = PlayerHealth;

        // Stores the player data into the file.
        btf.Serialize(fileSt, tutManager);
        // Closing the stream completes the write and releases the file before the next scene
        // loads.
        fileSt.Close();
    }
}
