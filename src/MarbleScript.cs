/*
 * Tracks whether one player marble is still in play and shows it with the first material while in
 * play and the second once lost.
 */
using UnityEngine;

public class MarbleScript : MonoBehaviour
{
    public Material[] marbleMaterials;
    private Renderer myRenderer;
    private bool isActive;
    
    
    /// <summary>
    /// Must run before EffectionFunction, which uses the renderer cached here.
    /// </summary>
    public void Init()
    {
        myRenderer = GetComponent<Renderer>();
        myRenderer.material = marbleMaterials[0];
        isActive = true;
    }

    public bool GetActive()
    {
        return isActive;
    }

    public void EffectionFunction(int intensity = 0)
    {
        myRenderer.material = marbleMaterials[1];
        isActive = false;

        if (intensity > 0)
        {
            Camera.main.GetComponent<MMCameraEvents>().TriggerCameraEvent(45, 10);

        }
    }



} 
