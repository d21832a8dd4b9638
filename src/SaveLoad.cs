/*
 * Holds the player's progress in a serializable SaveData and stores it as one JSON string under
 * the PlayerPrefs key "Save".
 */
using UnityEngine;

public class SaveLoad : MonoBehaviour
{
    [System.Serializable]
    public class SaveData
    {
        public int SupporPoints;
        public int UnlockLevels;
        public float Dias;
        public float Horas;
        public float Minutos;
        public int[] ArmasSoldadoGuardado;
        public int ArmasDesbloqueadas;
        public int ArmaSoldado;
    }
    public SaveData Progress;
    public void Save()
    {
        string JsonSave = JsonUtility.ToJson(Progress);
        PlayerPrefs.SetString("Save", JsonSave);
    }
    public void Load()
    {
        string JsonSave = PlayerPrefs.GetString("Save");
        // If nothing is stored, Progress keeps its current values.
        if(string.IsNullOrEmpty(JsonSave)==false)
        {
            Progress = JsonUtility.FromJson<SaveData>(JsonSave);
            
        }
        
    }
    public void DestroySave()
    {
        
        // DeleteAll clears every PlayerPrefs key, not only "Save".
        PlayerPrefs.DeleteAll();
    }
    
}
