using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;

public class CustomEvents_Scr : MonoBehaviour
{
    // Sent as the player leaves a level, before the level number is raised
    public void Send_CustomEvent()
    {
        int level = GameObject.Find("LevelManager").GetComponent<Manager_Scr>().playerIsAt;

        Analytics.CustomEvent("Level_Completed", new Dictionary<string, object>
        {
            { "Level", level }
        });
    }
}
