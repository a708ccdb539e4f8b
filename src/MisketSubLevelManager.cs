/*
 * Sets up a marble sub-level. Init raises the stored sub-level count and shows it in the header,
 * then initialises the UI before input, turns on static ads and logs a start event. OnLevelInit,
 * and OnLevelRefresh through it, repeat the same setup without raising the count or touching ads.
 */
using UnityEngine;
using UnityEngine.UI;

public class MisketSubLevelManager : MonoBehaviour, LevelItem {
  public MisketSubInputManager inputManager;
  public MisketSubUIManager UIManager;
  public JumpParabolController parabolaController;
  public void Init() {
    User.instance.NumOfMisketSub++;
    UIHandler.Instance.UpdateHeaderText("Level " + User.instance.NumOfMisketSub);
    UIManager.Init();
    inputManager.Init();
    AdsCaller.instance.IsAllowedToShowStaticAds = true;
    AdsCaller.instance.RefreshCap(AdsCaller.AdPlacement.SceneStatic);
    Analytics.instance.LogEvent("MisketSubLevelStarted_" + User.instance.currentLevel);
  }

  public void OnLevelInit() {
    UIHandler.Instance.UpdateHeaderText("Level " + User.instance.NumOfMisketSub);
    UIManager.Init();
    inputManager.Init();
    Analytics.instance.LogEvent( "MisketSubLevelStarted_" + User.instance.currentLevel);
  }

  public void OnLevelRefresh()
    {
        OnLevelInit();
    }

}
