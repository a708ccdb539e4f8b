using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class DropEnemeySideC : MonoBehaviour, LevelItem
{
    [SerializeField] private List<CharController> charControllers;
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
    }
}
