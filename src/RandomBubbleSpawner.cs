/*
 * Opens a random handful of hidden power-up bubbles one after another, at random points inside a
 * rectangle set by two marker transforms. StartPops and PlayOnRegularIntervals both start the same
 * OpenTimed coroutine on a snapshot of the hidden bubbles and a random count. OnLevelInit has to
 * run first so the rectangle corners are read from the markers. OnLevelRefresh clears the
 * counters, hides every bubble and stops both coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class RandomBubbleSpawner : MonoBehaviour, LevelItem
{
    [SerializeField] private List<PowerUpBubbles> powerUps;

    [SerializeField] private RectTransform canvas;

    /// <summary>
    /// Both corners stay at zero until OnLevelInit, and with zero corners every bubble opens at the
    /// parent's origin.
    /// </summary>
    private Vector2 minScreenPos = new Vector2(0, 0), maxScreenPos = new Vector2(0, 0);

    [SerializeField] private RectTransform min, max;

    int currentHit = 0;
    int totalOpened = 0;

    private (Vector2 minPos, Vector2 maxPos) screenPos;

    private Coroutine popRoutine;
    private Coroutine playRegularRoutine;

    public void OnLevelInit()
    {
        minScreenPos = min.localPosition;
        maxScreenPos = max.localPosition;
    }

    public void OnLevelRefresh()
    {
        currentHit = 0;
        totalOpened = 0;

        // Hiding all bubbles makes them all available again to GetInactiveObjects on the next run.
        DeactivateAllObjects();

        if (popRoutine is not null)
            StopCoroutine(popRoutine);

        if (playRegularRoutine is not null)
            StopCoroutine(playRegularRoutine);
    }

    public void StartPops()
    {
        // The inactive list is taken when the run starts, so bubbles that close during the run are
        // not picked up by it.
        popRoutine = StartCoroutine(OpenTimed(GetInactiveObjects(), SelectRandomAmount()));
    }

    public void DeactivateAllObjects()
    {
        foreach(var o in powerUps)
            o.CloseObject();
    }

    private List<PowerUpBubbles> GetInactiveObjects()
    {
        // ToList gives a separate list, so OpenTimed can remove entries without touching powerUps.
        return powerUps.Where(o => !o.gameObject.activeSelf).ToList();
    }

    private (Vector2, Vector2) GetMinMaxScreenPos()
    {
        return (minScreenPos, maxScreenPos);
    }

    private int SelectRandomAmount()
    {
        // Unity's integer Range excludes 10, so the roll is 0 to 9: seven values give one bubble
        // and the other three give two.
        return Random.Range(0, 10) switch
        {
            <= 6 => 1,
            < 10 => 2,
            _ => 3,
        };
    }

    private Vector2 GetRandomPoint()
    {
        var (minScreenPos, maxScreenPos) = GetMinMaxScreenPos();

        float x, y;

        // For example, with corners (-300, -200) and (300, 400), x falls in -300 to 300 and y in
        // -200 to 400.
        x = UnityEngine.Random.Range(minScreenPos.x, maxScreenPos.x);
        y = UnityEngine.Random.Range(minScreenPos.y, maxScreenPos.y);

        return new Vector2(x, y);
    }

    public void PlayOnRegularIntervals()
    {
        playRegularRoutine = StartCoroutine(OpenTimed(GetInactiveObjects(), SelectRandomAmount()));
    }

    private IEnumerator OpenTimed(List<PowerUpBubbles> inactive, int amount)
    {
        // The amount may be larger than the number of inactive bubbles, so the loop also ends once
        // the list is empty.
        for (var i = 0; i < amount && inactive.Count > 0; i++)
        {
            // Picks an index among the bubbles still unopened in this run.
            int rand = new System.Random().Next(inactive.Count);
            var randObj = inactive[rand];

            // currentHit is reset to 0 on refresh and raised by each opening, so the first bubble
            // of an attempt opens as PowerDOWN and the later ones as PowerUP.
            var powerType = (currentHit++ > 0) ? PowerUpBubbles.PowerType.PowerUP : PowerUpBubbles.PowerType.PowerDOWN;

            randObj.OpenBubble(GetRandomPoint(),
                powerType);

            totalOpened++;

            // Each argument is an independent even chance, true for the rolls 5 to 9 out of 0 to
            // 9.
            SoundManager.Instance.PlaySoundOnce((Random.Range(0,10) >= 5), Random.Range(0, 10) >= 5);
            

            // Removing the picked bubble keeps it from opening twice in the same run.
            inactive.RemoveAt(rand);

            // Waits 1.55 seconds between openings, and also after the last one before the
            // coroutine ends.
            yield return new WaitForSeconds(1.55f);
        }
    }
}
