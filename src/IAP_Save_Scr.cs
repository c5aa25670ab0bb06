/*
 * Writes the four purchasable weapon flags of IAPScene_Scr into a second binary file,
 * CanDelete.prt, replacing any earlier copy.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// Serialized with BinaryFormatter, so a reader must deserialize it as this same type.
/// </summary>
[System.Serializable]
class IAP_Save
{
    public bool iAP_bought_Magnum;
    public bool iAP_bought_Shotgun;
    public bool iAP_bought_Katana;
    public bool iAP_bought_Axe;
}

public class IAP_Save_Scr : MonoBehaviour {

   
    public void Save()
    {
        if (File.Exists(Application.persistentDataPath + "/CanDelete.prt"))
        {
            File.Delete(Application.persistentDataPath + "/CanDelete.prt");
        }

        BinaryFormatter bf = new BinaryFormatter();
        FileStream file = File.Create(Application.persistentDataPath + "/CanDelete.prt");
        IAP_Save data = new IAP_Save();
        // Finds IAPScene_Scr only if it sits on this same GameObject. The flags are read now, so
        // they must already hold the new values.
        IAPScene_Scr iapMng = GetComponent<IAPScene_Scr>();

        data.iAP_bought_Magnum = iapMng.has_Magnum;
        data.iAP_bought_Shotgun = iapMng.has_Shotgun;
        data.iAP_bought_Katana = iapMng.has_Katana;
        data.iAP_bought_Axe = iapMng.has_Axe;

        bf.Serialize(file, data);
        file.Close();
    }
}
