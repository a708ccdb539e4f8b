/*
 * Shows the marble life icons: Init shows only the first one, and CloseMarbleUI hides all of them,
 * which is all that CloseAllUI does.
 */
using UnityEngine;

public class MisketSubUIManager : MonoBehaviour
{
    public GameObject[] MarbleLife;

    private Coroutine myCor;
    int marbleCount;

    public void Init()
    {
        InitiateUI();
    }
    void InitiateUI()
    {
        // Indices 0 to 4 are used directly, so MarbleLife needs at least five entries.
        MarbleLife[0].SetActive(true);
        MarbleLife[1].SetActive(false);
        MarbleLife[2].SetActive(false);
        MarbleLife[3].SetActive(false);
        MarbleLife[4].SetActive(false);
    }

  public void CloseMarbleUI()
    {
        for (int i = 0; i < MarbleLife.Length; i++)
        {
            MarbleLife[i].SetActive(false);
        }
    }
    public void CloseAllUI() {
        CloseMarbleUI();
    }
}
