/*
 * Forwards the level init and refresh calls to every listed object that carries a LevelItem
 * component, skipping objects that have none. At init it also shows the tutorial when the current
 * level is below 1 and destroys it otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class TugOfWar_GameController : MonoBehaviour, LevelItem
{
    [SerializeField] private List<GameObject> levelItems;

    [SerializeField]private GameObject tutorial;
    
    public void OnLevelInit()
    {
        Debug.Log("LevelInit");

        foreach (var o in levelItems)
        {
            // TryGetComponent returns one LevelItem per object, so an object with several such
            // components gets the call on just one of them.
            if (o.TryGetComponent(out LevelItem item))
                item.OnLevelInit();
        }
        
        if (GameManager.LevelManager.CurrentLevel < 1)
            tutorial.SetActive(true);
        else
            Destroy(tutorial);
    }

    public void OnLevelRefresh()
    {
        Debug.Log("LevelRefresh");
        
        foreach (var o in levelItems)
        {
            if (o.TryGetComponent(out LevelItem item))
                item.OnLevelRefresh();
        }
    }
}
