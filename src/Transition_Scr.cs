/*
 * Runs the between-level reward screen: it loads the player's saved state from a binary file,
 * awards gold for the recorded level, shows the amounts in UI texts and writes the save back.
 * Start resets every field to a default. SetAt_Start then overwrites the fields from the save if
 * the file exists. SetUpRewards then adds the level reward and the dropped gold and calls
 * CreateSaveFile. Weapons, ammo, health and the held weapon pass through unchanged between the
 * load and the save. The next button plays a sound and loads Video_Scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

#region Using System ===================
using System.IO;
using System.Runtime;
using System.Runtime.Serialization.Formatters.Binary;
#endregion

public class Transition_Scr : MonoBehaviour
{
    TransitionAudio_Scr transitionAudio_Scr;

    /// <summary>
    /// Bonus for the recorded level. SetUpRewards sets it and zeroes it once it has been added to
    /// PlayerGold.
    /// </summary>
    int PlayerReward;
    int PlayerGold;
    /// <summary>
    /// Gold picked up during the level. It is read from the save and zeroed after being added, so
    /// the new save stores 0.
    /// </summary>
    int DropGold;
    int PlayerHealth;
    /// <summary>
    /// The save's loc value. It defaults to 1, which has no reward case.
    /// </summary>
    int nowLevel;
    string nowHoldWeap;
    bool RewardTaken;

    //Player Weapons
    public bool has_Handgun;
    public bool has_Magnum;
    public bool has_Shotgun;
    public bool has_Crossbow;
    public bool has_Knife;
    public bool has_Machete;
    public bool has_Katana;
    public bool has_Axe;

    //Player Weapons Ammo Amounts with Prize Values
    int HandgunAmmos_Price;
    int ShotgunAmmos_Price;
    int MagnumAmmos_Price;
    int CrossbowAmmos_Price;
    int Sharpen_Knife_Price;
    int Sharpen_Machete_Price;
    int Sharpen_FireAxe_Price;
    int Sharpen_Katana_Price;
    int FirstAid_Price;

    /// <summary>
    /// These ammo counts, like the has_ flags above, are copied from the save and written back
    /// unchanged.
    /// </summary>
    int now_Handgun_Amount;
    int now_Magnum_Amount;
    int now_Shotgun_Amount;
    int now_Crossbow_Amount;
    int now_Knife_Amount;
    int now_Machete_Amount;
    int now_Katana_Amount;
    int now_Axe_Amount;

    // Use this for initialization
    void Start()
    {
        // Transition_Audio must exist in the scene, or Start throws here before any reward is
        // given.
        transitionAudio_Scr = GameObject.Find("Transition_Audio").GetComponent<TransitionAudio_Scr>();

        #region Data Initiate
        // These defaults are used when no save file exists; SetAt_Start overwrites them otherwise.
        PlayerReward = 0;
        PlayerGold = 0;
        DropGold = 0;
        PlayerHealth = 0;
        nowLevel = 1;
        nowHoldWeap = string.Empty;
        RewardTaken = false;

        #region Weapons
        has_Handgun = false;
        has_Magnum = false;
        has_Shotgun = false;
        has_Crossbow = false;
        has_Knife = false;
        has_Machete = false;
        has_Katana = false;
        has_Axe = false;
        #endregion

        #region Ammo and Prices
        now_Handgun_Amount = 0;
        now_Magnum_Amount = 0;
        now_Shotgun_Amount = 0;
        now_Crossbow_Amount = 0;
        now_Knife_Amount = 0;
        now_Machete_Amount = 0;
        now_Katana_Amount = 0;
        now_Axe_Amount = 0;
        #endregion

        #endregion

        // Order matters: the save must be loaded first so SetUpRewards reads the saved level and
        // adds to the saved gold. Without a save, level 1 gets no reward and the save is written
        // with zero gold.
        SetAt_Start();
        SetUpRewards(nowLevel);

        // Any TestGold key in PlayerPrefs is removed each time this screen starts, after the
        // reward and save are done.
        if (PlayerPrefs.HasKey("TestGold"))
        {
            PlayerPrefs.DeleteKey("TestGold");
        }
    }

    void SetAt_Start()
    {
        // The save lives at persistentDataPath/Garbage.prt as a BinaryFormatter-serialized
        // Tutorial_Manager. CreateSaveFile writes the same path and type, so the two must change
        // together.
        if (File.Exists(Application.persistentDataPath + "/Garbage.prt"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/Garbage.prt", FileMode.Open);

            // The file is closed even when it can't be read.
            Tutorial_Manager loadData;
            // A read or cast failure still throws after the file is closed, which ends Start
            // before rewards are set up.
            try { loadData = (Tutorial_Manager)bf.Deserialize(file); }
            finally { file.Close(); }

            PlayerGold = loadData.ply_Gold;
            DropGold = loadData.DropGoldAmount;
            nowLevel = loadData.loc;

            PlayerGold = loadData.ply_Gold;
            DropGold = loadData.DropGoldAmount;

            // Health and the held weapon are not used here, but they are kept so CreateSaveFile
            // writes them back.
            PlayerHealth = loadData.ply_Health;
            nowLevel = loadData.loc;
            nowHoldWeap = loadData.nowHoldingWeapon;
            RewardTaken = false;

            #region Weapons
            has_Handgun = loadData.ply_has_Handgun;
            has_Magnum = loadData.ply_has_Magnum;
            has_Shotgun = loadData.ply_has_Shotgun;
            has_Crossbow = loadData.ply_has_Crossbow;
            has_Knife = loadData.ply_has_Knife;
            has_Machete = loadData.ply_has_Machete;
            has_Katana = loadData.ply_has_Katana;
            has_Axe = loadData.ply_has_Axe;
            #endregion

            #region Ammos
            now_Handgun_Amount = loadData.ply_Handgun_Ammos;
            now_Magnum_Amount = loadData.ply_Magnum_Ammos;
            now_Shotgun_Amount = loadData.ply_Shotgun_Ammos;
            now_Crossbow_Amount = loadData.ply_Crossbow_Ammos;
            now_Knife_Amount = loadData.ply_Knife_Ammos;
            now_Machete_Amount = loadData.ply_Machete_Ammos;
            now_Katana_Amount = loadData.ply_Katana_Ammos;
            now_Axe_Amount = loadData.ply_Axe_Ammos;
            #endregion
        }
    }

    /// <summary>
    /// Looks up the reward for _nowLevel and shows the reward, the dropped gold and their sum in
    /// three UI texts. It then adds the sum to PlayerGold and saves.
    /// </summary>
    void SetUpRewards(int _nowLevel)
    {
        // Stage0_RewardAmount, Stage0_TotalGoldFound_Txt and Stage0_TotalGold must exist with Text
        // components, or these lookups throw before the save is written.
        Text sur_Gold_txt = GameObject.Find("Stage0_RewardAmount").GetComponent<Text>();

        // Rewards by level: 2–3 give 300, 4–5 give 400, 6–20 give 500, 21–30 give 600, 31–50 give
        // 700, 51–60 give 900 and 61–72 give 1000. Any other level leaves PlayerReward unchanged,
        // which is 0 from Start.
        switch (_nowLevel)
        {
            case 2:
                PlayerReward = 300;
                break;

            case 3:
                PlayerReward = 300;
                break;

            case 4:

                PlayerReward = 400;
                break;

            case 5:
                PlayerReward = 400;
                break;

            case 6:
                PlayerReward = 500;
                break;

            case 7:
                PlayerReward = 500;
                break;

            case 8:
                PlayerReward = 500;
                break;

            case 9:
                PlayerReward = 500;
                break;

            case 10:
                PlayerReward = 500;
                break;

            case 11:
                PlayerReward = 500;
                break;

            case 12:
                PlayerReward = 500;
                break;

            case 13:
                PlayerReward = 500;
                break;

            case 14:
                PlayerReward = 500;
                break;

            case 15:
                PlayerReward = 500;
                break;

            case 16:
                PlayerReward = 500;
                break;

            case 17:
                PlayerReward = 500;
                break;

            case 18:
                PlayerReward = 500;
                break;

            case 19:
                PlayerReward = 500;
                break;

            case 20:
                PlayerReward = 500;
                break;

            case 21:
                PlayerReward = 600;
                break;

            case 22:
                PlayerReward = 600;
                break;

            case 23:
                PlayerReward = 600;
                break;

            case 24:
                PlayerReward = 600;
                break;

            case 25:
                PlayerReward = 600;
                break;

            case 26:
                PlayerReward = 600;
                break;

            case 27:
                PlayerReward = 600;
                break;

            case 28:
                PlayerReward = 600;
                break;

            case 29:
                PlayerReward = 600;
                break;

            case 30:
                PlayerReward = 600;
                break;

            case 31:
                PlayerReward = 700;
                break;

            case 32:
                PlayerReward = 700;
                break;

            case 33:
                PlayerReward = 700;
                break;

            case 34:
                PlayerReward = 700;
                break;

            case 35:
                PlayerReward = 700;
                break;

            case 36:
                PlayerReward = 700;
                break;

            case 37:
                PlayerReward = 700;
                break;

            case 38:
                PlayerReward = 700;
                break;

            case 39:
                PlayerReward = 700;
                break;

            case 40:
                PlayerReward = 700;
                break;

            case 41:
                PlayerReward = 700;
                break;

            case 42:
                PlayerReward = 700;
                break;

            case 43:
                PlayerReward = 700;
                break;

            case 44:
                PlayerReward = 700;
                break;

            case 45:
                PlayerReward = 700;
                break;

            case 46:
                PlayerReward = 700;
                break;

            case 47:
                PlayerReward = 700;
                break;

            case 48:
                PlayerReward = 700;
                break;

            case 49:
                PlayerReward = 700;
                break;

            case 50:
                PlayerReward = 700;
                break;

            case 51:
                PlayerReward = 900;
                break;

            case 52:
                PlayerReward = 900;
                break;

            case 53:
                PlayerReward = 900;
                break;

            case 54:
                PlayerReward = 900;
                break;

            case 55:
                PlayerReward = 900;
                break;

            case 56:
                PlayerReward = 900;
                break;

            case 57:
                PlayerReward = 900;
                break;

            case 58:
                PlayerReward = 900;
                break;

            case 59:
                PlayerReward = 900;
                break;

            case 60:
                PlayerReward = 900;
                break;

            case 61:
                PlayerReward = 1000;
                break;

            case 62:
                PlayerReward = 1000;
                break;

            case 63:
                PlayerReward = 1000;
                break;

            case 64:
                PlayerReward = 1000;
                break;

            case 65:
                PlayerReward = 1000;
                break;

            case 66:
                PlayerReward = 1000;
                break;

            case 67:
                PlayerReward = 1000;
                break;

            case 68:
                PlayerReward = 1000;
                break;

            case 69:
                PlayerReward = 1000;
                break;

            case 70:
                PlayerReward = 1000;
                break;

            case 71:
                PlayerReward = 1000;
                break;

            case 72:
                PlayerReward = 1000;
                break;
        }

        sur_Gold_txt.text = PlayerReward.ToString();

        GameObject dropGold = GameObject.Find("Stage0_TotalGoldFound_Txt");
        Text total_dropGold = dropGold.GetComponent<Text>();

        total_dropGold.text = DropGold.ToString();

        // Example: level 25 with 120 dropped gold gives 600 + 120 = 720, shown as the total, and
        // saved gold of 1000 becomes 1720.
        int totalAmount = PlayerReward + DropGold;

        GameObject totalGold = GameObject.Find("Stage0_TotalGold");
        Text totalGold_txt = totalGold.GetComponent<Text>();

        totalGold_txt.text = totalAmount.ToString();

        // PlayerGold accumulates across levels because it starts from the saved value.
        PlayerGold = PlayerGold + totalAmount;

        // Zeroed after use, so the save written next stores 0 dropped gold and a later load does
        // not count that gold again.
        PlayerReward = 0;
        DropGold = 0;

        // The save is written during Start, before the player presses the next button.
        CreateSaveFile();
    }

    public void NextPage_Btn_Pressed()
    {
        // The sound comes from the first AudioSource on Transition_Audio, selected by the Btn
        // Press key.
        transitionAudio_Scr.AudioTrans_Play("Btn Press");
        SceneManager.LoadScene("Video_Scene");
    }

    /// <summary>
    /// Replaces the save with a fresh Tutorial_Manager holding the current fields. reward_Taken is
    /// always written as false.
    /// </summary>
    void CreateSaveFile()
    {
        if (File.Exists(Application.persistentDataPath + "/Garbage.prt"))
        {
            File.Delete(Application.persistentDataPath + "/Garbage.prt");
        }

        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/Garbage.prt");
        Tutorial_Manager saveData = new Tutorial_Manager();

        saveData.ply_Gold = PlayerGold;
        saveData.DropGoldAmount = DropGold;

        saveData.ply_Health = PlayerHealth;
        saveData.reward_Taken = false;
        // loc is stored unchanged, so this screen does not advance the level itself.
        saveData.loc = nowLevel;
        saveData.nowHoldingWeapon = nowHoldWeap;

        #region Weapons and Ammos
        saveData.ply_has_Handgun = has_Handgun;
        saveData.ply_has_Magnum = has_Magnum;
        saveData.ply_has_Shotgun = has_Shotgun;
        saveData.ply_has_Crossbow = has_Crossbow;
        saveData.ply_has_Knife = has_Knife;
        saveData.ply_has_Machete = has_Machete;
        saveData.ply_has_Katana = has_Katana;
        saveData.ply_has_Axe = has_Axe;

        saveData.ply_Handgun_Ammos = now_Handgun_Amount;
        saveData.ply_Magnum_Ammos = now_Magnum_Amount;
        saveData.ply_Shotgun_Ammos = now_Shotgun_Amount;
        saveData.ply_Crossbow_Ammos = now_Crossbow_Amount;
        saveData.ply_Knife_Ammos = now_Knife_Amount;
        saveData.ply_Machete_Ammos = now_Machete_Amount;
        saveData.ply_Katana_Ammos = now_Katana_Amount;
        saveData.ply_Axe_Ammos = now_Axe_Amount;
        #endregion

        // Serializes the whole object in one call, so every field that SetAt_Start reads back must
        // be set above.
        bf.Serialize(file, saveData);
        file.Close();
    }
}
