/*
 * Level entry for the glass-jump game: init collects the child cameras, hides the coin text and
 * progress bar, and starts the input and glass managers; refresh resets input and restores the
 * glass.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;

public class SquidJumpLevelManager : MonoBehaviour, LevelItem
{
    public GameObject[] stages;
    public SquidJumperInputManager inputManager;
    public SquidRandomGlass glassManager;
    public Camera[] allCams;
    public void LoadNextStage()
    {
        // allCams is filled by OnLevelInit, so init must run first; afterwards only allCams[5]
        // stays enabled.
        stages[stages.Length - 3].SetActive(true);
        foreach (var item in allCams)
        {
            item.enabled = false;
        }
        allCams[5].enabled = true;
    }

    public void OnLevelInit()
    {
        allCams = gameObject.GetComponentsInChildren<Camera>();
        UIManager.Instance.coinText.SetActive(false);
        UIManager.Instance.ChangeProgressBarActive(false);
        inputManager.Init();
        glassManager.Init();
        VariableManager.isLevelStarted = true;
    }
    public void OnLevelRefresh()
    {
        inputManager.Init();
        glassManager.RestoreGlass();
    }
}
