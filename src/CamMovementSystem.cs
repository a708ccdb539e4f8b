using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Serialization;

public class CamMovementSystem : MonoBehaviour, LevelItem
{
    public List<CamMovementPoint> camMovementPoints;
    [SerializeField] private Transform startTransform;
    private int counter;
    private Coroutine movementRoutine;
    private Coroutine funcRoutine;
    private bool allPressed;
    public void OnLevelInit()
    {
        IEnumerator moveRoutine = MoveCameraToPoint();
        StartCoroutine(moveRoutine);
    }

    public void OnLevelRefresh()
    {
        Debug.Log(gameObject.name);
        transform.DOKill();
        transform.position = startTransform.position;
        transform.rotation = startTransform.rotation;
        StartLevel();
    }

    public void StartLevel(bool isJump=false)
    {
        // Stops a camera path still running and resets state before restarting it; isJump is unused.
        StopAllCoroutines();
        counter = -1;
        movementRoutine = null;
        funcRoutine = null;
        allPressed = false;
        IEnumerator moveRoutine = MoveCameraToPoint();
        StartCoroutine(moveRoutine);
    }
    /// <summary>
    /// Short delay, then each point in list order: any running point's routines and tweens are
    /// stopped, then the next starts; its callback fires once its movement routine ends.
    /// A point that breaks the movement holds the path until AllPressed.
    /// </summary>
    IEnumerator MoveCameraToPoint()
    {
        
        yield return new WaitForSeconds(0.025f);
        foreach(CamMovementPoint movementPoint in camMovementPoints)
        {
            if (movementRoutine != null)
            {
                Debug.Log("KILLED ROUTINE !!!");
                StopCoroutine(movementRoutine);
                // funcRoutine is stopped whenever movementRoutine is set; both are assigned
                // together in the loop below.
                StopCoroutine(funcRoutine);
                foreach (var item in camMovementPoints) 
                item.transform.DOKill();
            }
            movementRoutine = StartCoroutine(movementPoint.MoveCameraRoutine());
            funcRoutine = StartCoroutine(movementPoint.MoveCameraRoutine2());
            yield return movementRoutine;
            yield return new WaitUntil(() => !movementPoint.breakMovement || allPressed);
            movementPoint.onPointReachedComplete?.Invoke();
        }

        yield return null;
    }

    public void AllPressed()
    {
        allPressed = true;
    }
}
