/*
 * Gives the player all eight weapons and fixed ammo for the shotgun, magnum and crossbow, then
 * calls Load on the SaveLoad object, so anything Load assigns here replaces these defaults.
 */
using UnityEngine;

public class WeaponManager : MonoBehaviour
{

    public bool has_Handgun, has_Shotgun, has_Magnum, has_Crossbow, has_Katana, has_FireAxe, has_Knife, has_Machete;

    public int Shotgun_Ammo, Magnum_Ammo, Crossbow_Ammo;
    void Start()
    {
        has_Handgun = true;
        has_Shotgun = true;
        has_Magnum = true;
        has_Crossbow = true;
        has_Katana = true;
        has_FireAxe = true;
        has_Knife = true;
        has_Machete = true;

        Shotgun_Ammo = 3;
        Magnum_Ammo = 5;
        Crossbow_Ammo = 10;
        GameObject.Find("SaveLoad").GetComponent<SaveLoad_Scr>().Load();
    }
    
}
