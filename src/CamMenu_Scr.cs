/*
 * Relays camera menu UI events to the CameraControl_Script on MainCamera, which Start looks up
 * once for every handler to use.
 */
using UnityEngine;

public class CamMenu_Scr : MonoBehaviour
{
    CameraControl_Script camCont_Scr;

    // Use this for initialization
    void Start()
    {
        camCont_Scr = GameObject.Find("MainCamera").GetComponent<CameraControl_Script>();
    }

    public void CamMenu_Pressed()
    {
        camCont_Scr.Activate_Deactivate_CamButtons();
        GameObject.Find("Audio_Effects").GetComponent<AudioEffects_Scr>().PlayEffect("PickUp");
    }

    /// <summary>
    /// touchBtn holds one type at a time: a second press overwrites it, and any release clears it.
    /// </summary>
    public void Cam_BtnsPressed(string _type)
    {
        camCont_Scr.touchBtn = _type;
    }

    public void Cam_BtnsReleased()
    {
        camCont_Scr.touchBtn = string.Empty;
    }
}
