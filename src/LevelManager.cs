using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton that shows, resets, opens and closes the main and sub level prefabs. Every index into
/// the main list is currentLevelIndex() - 1, so that index is treated as 1-based: level 1 maps to entry
/// 0. An index of 0, or one past Count, throws ArgumentOutOfRangeException.
/// </summary>
public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no duplicate check; the last instance to wake wins.
    /// </summary>
    public static LevelManager Instance;


    [Header("Adding Level Prefabs")]
    [SerializeField] private List<LevelClass> multiMechanicLevelSystem;
    [Header("Adding Sub Level Prefabs")]
    [SerializeField] private List<LevelClass> multiMechanicSUBLevelSystem;
    public bool isBonus = false;
    [Header("Adding a decideLevel")]
    [SerializeField] private LevelClass decideLevel;

    [SerializeField] private List<int> subLevelsys;

    private void Awake()
    {
        Instance = this;
    }
    public void Init()
    {
        LevelManager.Instance.OnLevelShow();
    }

    /// <summary>
    /// Shows only the current level of the chosen list. Every prefab is first hidden and reset so
    /// that no earlier level stays active. An empty list does nothing.
    /// </summary>
    public void OnLevelShow(bool isSublevel = false)
    {
        if (isSublevel)
        {
            if (multiMechanicSUBLevelSystem.Count != 0)
            {
                foreach (var level in multiMechanicSUBLevelSystem)
                {
                    level._levelPrefab.SetActive(false);
                    level._levelData.OnReset();
                }

                // The sub list is indexed by the sub level's own zero-based index. The entry is
                // tested before use; the index itself is not range-checked.
                if (multiMechanicSUBLevelSystem[LevelData.currentSubLevelIndex] != null)
                {
                    var levelClass = multiMechanicSUBLevelSystem[LevelData.currentSubLevelIndex];
                    levelClass._levelPrefab.SetActive(true);
                    // Reset runs again after activation so the level starts from clean state even
                    // if its own enable logic changed it.
                    levelClass._levelData.OnReset();
                    levelClass._levelData.OnLevelStart();
                }
            }
        }
        else
        {
            if (multiMechanicLevelSystem.Count != 0)
            {
                foreach (var level in multiMechanicLevelSystem)
                {
                    level._levelPrefab.SetActive(false);
                    level._levelData.OnReset();
                }

                if (multiMechanicLevelSystem[GameManager.Instance.currentLevelIndex() - 1] != null)
                {
                    var levelClass = multiMechanicLevelSystem[GameManager.Instance.currentLevelIndex() - 1];
                    levelClass._levelPrefab.SetActive(true);
                    levelClass._levelData.OnReset();
                    levelClass._levelData.OnLevelStart();
                }
            }
        }

    }

    /// <summary>
    /// Restarts the current main level in place without calling OnLevelStart. Only the main list is
    /// used, and an empty list does nothing.
    /// </summary>
    public void OnLevelRefresh()
    {
        if (multiMechanicLevelSystem.Count != 0)
        {


            foreach (var levelClass in multiMechanicLevelSystem)
            {

                levelClass._levelPrefab.SetActive(false);
                levelClass._levelData.OnReset();

            }

            if (multiMechanicLevelSystem[GameManager.Instance.currentLevelIndex() - 1] != null)
            {
                LevelClass levelClass = multiMechanicLevelSystem[GameManager.Instance.currentLevelIndex() - 1];
                levelClass._levelPrefab.SetActive(true);
                // The level object is moved to its start point before the player is reset there,
                // and OnReset runs last, after both moves.
                levelClass._levelData.gameObject.transform.position = levelClass._levelData.startPos.transform.position;
                ActionsInLevel.Instance.ResetPlayer (levelClass._levelData.startPos.transform);
                levelClass._levelData.OnReset();
                return;


            }
        }
    }

    /// <summary>
    /// Hides and resets every level of the chosen list.
    /// </summary>
    public void OnLevelFinish(bool isSublevel = false)
    {


        foreach (var levelClass in GetLevelList(isSublevel))
        {

            levelClass._levelPrefab.SetActive(false);
            levelClass._levelData.OnReset();

        }




    }
    /// <summary>
    /// Hit is sent to the current level of the chosen list only. Its prefab must carry a
    /// NextLevelManager or GetComponent returns null and the call throws.
    /// </summary>
    public void LevelSuccess(bool isSub =false)
    {

        var levelClass = GetCurrentLevel(isSub);
        NextLevelManager nextLevelManager = levelClass._levelPrefab.GetComponent<NextLevelManager>();
        nextLevelManager.Hit();

    }

    /// <summary>
    /// Unlike OnLevelShow there is no Count check, so an empty list throws on the index. Only the
    /// current level is reset here; the others are just hidden.
    /// </summary>
    public void CloseCurrentLevel(bool isSublevel = false)
    {
        if (isSublevel)
        {



            foreach (var levelClass in multiMechanicSUBLevelSystem)
            {

                levelClass._levelPrefab.SetActive(false);

            }

            if (multiMechanicSUBLevelSystem[LevelData.currentSubLevelIndex] != null)
            {
                LevelClass levelClass = multiMechanicSUBLevelSystem[LevelData.currentSubLevelIndex];
                levelClass._levelPrefab.SetActive(false);
                levelClass._levelData.OnReset();

            }
        }
        else
        {


            foreach (var levelClass in multiMechanicLevelSystem)
            {

                levelClass._levelPrefab.SetActive(false);

            }

            if (multiMechanicLevelSystem[GameManager.Instance.currentLevelIndex() - 1] != null)
            {
                LevelClass levelClass = multiMechanicLevelSystem[GameManager.Instance.currentLevelIndex() - 1];
                levelClass._levelPrefab.SetActive(false);
                levelClass._levelData.OnReset();

            }

        }


    }
    /// <summary>
    /// Activates the current level and resets it but does not call OnLevelStart.
    /// </summary>
    public void OpenCurrentLevel(bool isSublevel = false)
    {
        if (isSublevel)
        {
            foreach (var levelClass in multiMechanicSUBLevelSystem)
            {

                levelClass._levelPrefab.SetActive(false);

            }

            if (multiMechanicSUBLevelSystem[LevelData.currentSubLevelIndex] != null)
            {
                LevelClass levelClass = multiMechanicSUBLevelSystem[LevelData.currentSubLevelIndex];
                levelClass._levelPrefab.SetActive(true);
                levelClass._levelData.OnReset();

            }
        }
        else
        {

            foreach (var levelClass in multiMechanicLevelSystem)
            {

                levelClass._levelPrefab.SetActive(false);

            }
            if (multiMechanicLevelSystem[GameManager.Instance.currentLevelIndex() - 1] != null)
            {
                LevelClass levelClass = multiMechanicLevelSystem[GameManager.Instance.currentLevelIndex() - 1];
                levelClass._levelPrefab.SetActive(true);
                levelClass._levelData.OnReset();

            }
        }

    }
    /// <summary>
    /// failed is called on the current level of the chosen list only.
    /// </summary>
    public void LevelFailed(bool isSublevel = false)
    {

        GetCurrentLevel(isSublevel)._levelData.failed();

    }

    /// <summary>
    /// The level being played: the main list by the level number, the sub list by the sub index.
    /// </summary>
    private LevelClass GetCurrentLevel(bool isSublevel)
    {
        return isSublevel ? multiMechanicSUBLevelSystem[LevelData.currentSubLevelIndex] : multiMechanicLevelSystem[GameManager.Instance.currentLevelIndex() - 1];
    }
    /// <summary>
    /// false selects the main list, true the sub list.
    /// </summary>
    private List<LevelClass> GetLevelList(bool isSublevel= false)
    {
        List<LevelClass> levelSystem = isSublevel == false ? multiMechanicLevelSystem : multiMechanicSUBLevelSystem;
        return levelSystem;
    }


    public void CloseDecideLevel()
    {


    }

    /// <summary>
    /// Zero-based, read from LevelData.
    /// </summary>
    public int CurrentLevel => LevelData.currentLevelIndex;

    public void GoNextLevel(float waitTime)
    {
        GameManager.Instance.LoadNextLevel(waitTime);
    }




}
