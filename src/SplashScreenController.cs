using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashScreenController : MonoBehaviour
{
    public Image progressBar;
    [SerializeField] private GameObject splashCam;

    [SerializeField] private GameObject progressArka;
    [SerializeField] private Image logo;

    /// <summary>
    /// Fills the bar from 0 to 1 over seven seconds of frame time. With 3.5 s left the fill is 0.5.
    /// </summary>
    IEnumerator Start()
    {
        float animationTime = 7f;
        while (animationTime > 0)
        {
            // Fill is set before the decrement, so the last frame shows slightly under 1.
            progressBar.fillAmount = 1 - (animationTime / 7);
            animationTime -= Time.deltaTime;
            yield return null;
        }

        yield return null;
        // Hands on to the saved level's scene, as GameManager.RefreshLevel names it, once the
        // saved data is loaded.
        LevelData.InitDatas();
        SceneManager.LoadScene((GameplayDataManager.Instance.AllStats.level + 1).ToString());
    }
}
