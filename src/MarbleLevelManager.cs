/*
 * Fills the level hooks by initialising the input manager and then the UI manager, the same way on
 * first init and on refresh.
 */
using UnityEngine;

public class MarbleLevelManager : MonoBehaviour, LevelItem
{

    public MarbleInputManager inputManager;
    public MarbleUIManager uiManager;
    

    public void OnLevelInit()
    {
        inputManager.Init();
        uiManager.Init();
        
    }

    public void OnLevelRefresh()
    {
        inputManager.Init();
        uiManager.Init();
    }
}
