using UnityEngine;
using UnityEngine.UI;

public class PathUnlocked_Scr : MonoBehaviour
{
    // Tells on the panel that this level's escape path is open
    public void SetUpPathFrame(int _level)
    {
        transform.Find("PathUnlocked_Txt").GetComponent<Text>().text = "LEVEL " + _level.ToString() + "\nESCAPE PATH UNLOCKED";
    }
}
