/*
 * Enables level-select buttons up to the saved progress. Start unlocks button 0, and half a second
 * later LoadLevels reads UnlockLevels and enables buttons 1 up to that number. MaxLevel rises by
 * one per enabled button, and SaveLevels stores MaxLevel minus one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Unlocks : MonoBehaviour
{
    public Button[] Buttons;
    public Text[] Texts;
    public Button UnlockButton;
    public Text TextSelected;
    public int MaxLevel;
    public int LastLevelUnlock;
   public SaveLoad SaveScript;
    void Start()
    {
        Unlock(0);
        Invoke("LoadLevels", .5f);
    }
    void UpdateLevels()
    {
        for(int i=0; i<LastLevelUnlock; i++ )
        {
            UpdateUnlock(i);
        }
    }
    public void Unlock(int ButtonValor)
    {
        UnlockButton = Buttons[ButtonValor];
        TextSelected = Texts[ButtonValor];
        UnlockButton.interactable = true;
        MaxLevel++;

    }
    public void UpdateUnlock(int ButtonValor)
    {
        // The index is shifted by one because Start already unlocked button 0; for example,
        // UnlockLevels 3 enables buttons 1, 2 and 3.
        ButtonValor++;
        UnlockButton = Buttons[ButtonValor];
        TextSelected = Texts[ButtonValor];
        UnlockButton.interactable = true;
        MaxLevel++;
    }
    public void SaveLevels()
    {
        LastLevelUnlock = MaxLevel-1;
        SaveScript.Progress.UnlockLevels = LastLevelUnlock;
        SaveScript.Save();

    }
    public void LoadLevels()
    {
        LastLevelUnlock = SaveScript.Progress.UnlockLevels;
        UpdateLevels();
    }
}
