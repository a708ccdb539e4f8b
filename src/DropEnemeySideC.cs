using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class DropEnemeySideC : MonoBehaviour, LevelItem
{
    [SerializeField] private List<CharController> charControllers;
    // True on the drop that makes the enemy side fall (a win); false on the one that drops the player's side.
    [SerializeField] private bool enemyFalls;
    public void OnLevelInit()
    {

    }

    public void OnLevelRefresh()
    {
    }
    public void StartClimb()
    {
        // Needs at least two controllers; only the second one falls.
        charControllers[1].SetFalling(true);
        if (enemyFalls)
            LevelManager.Instance.LevelSuccess();
        else
            LevelManager.Instance.LevelFailed();
    }
}
