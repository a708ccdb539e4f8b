/*
 * Keeps one pane of glasses active, chosen at random, and resets or shatters the glass set.
 * RestoreGlass picks a pane and puts each pane back kinematic, with its collider off, at its
 * stored local position and scale. ExplodeGlass makes the panes physical, throws them, drops the
 * parent, and then regrows the chosen pane and picks again. A single-pane set takes separate
 * branches that touch index 0 only.
 */
using UnityEngine;
using DG.Tweening;

public class SquidRandomGlass : MonoBehaviour
{
    public GameObject[] glasses;
    /// <summary>
    /// Counts the picks SwapGlasses has made; zero means none yet.
    /// </summary>
    private int arrayCounter;
    private int chosenGlass;
    /// <summary>
    /// Local positions per pane, indexed like glasses and allGlassRb.
    /// </summary>
    public Vector3[] startPos;
    public Vector3 startPosParent;
    public Transform[] allGlassTransforms;
    public Rigidbody[] allGlassRb;

    public void Init()
    {
        RestoreGlass();
    }
    /// <summary>
    /// Random.Range with ints excludes the maximum, so number is in 0 to Length-1.
    /// </summary>
    void SwapGlasses()
    {
        int number = Random.Range(0, glasses.Length);
        int count = -1;
        for (int i = 0; i < glasses.Length; i++)
        {
            glasses[i].SetActive(false);
        }

        for (int i = 0; i < glasses.Length; i++)
        {
            // Plays "NewLevel" once, before the first glass is ever chosen.
            if (arrayCounter == 0 && i == 0)
            {
                SFXController.instance.Play("NewLevel");
            }
            // count runs 0 to Length-1, one value a pass, so the glass at number is always enabled.
            if (count < glasses.Length - 1)
            {
                count += 1;
                if (count == number)
                {
                    glasses[count].SetActive(true);
                    chosenGlass = count;
                    arrayCounter++;
                    break;
                }
            }
            else
            {
                count = -1;
                number = Random.Range(0, glasses.Length - 1);
            }
        }

    }
    public void RestoreGlass()
    {
        SwapGlasses();

        // Each index of glasses is also used on allGlassRb and startPos, so those arrays need at
        // least as many entries.
        if (glasses.Length != 1)
            for (int i = 0; i < glasses.Length; i++)
            {
                allGlassRb[i].isKinematic = true;
                allGlassRb[i].GetComponent<MeshCollider>().enabled = false;
                glasses[i].transform.localPosition = startPos[i];
                glasses[i].transform.localRotation = Quaternion.Euler(Vector3.zero);

                glasses[i].transform.DOScaleY(2.25f, 0.05f).SetEase(Ease.InOutElastic);
            }
        else {
            allGlassRb[0].isKinematic = true;
            allGlassRb[0].GetComponent<MeshCollider>().enabled = false;
            transform.parent.localPosition = Vector3.zero;
            glasses[0].transform.localPosition = startPos[0];
            glasses[0].transform.localRotation = Quaternion.Euler(Vector3.zero);
            glasses[0].transform.DOScaleY(2.25f, 0.05f).SetEase(Ease.InOutElastic);
        }
        transform.parent.localPosition = startPosParent;

    }
    public void ExplodeGlass(Vector3 transformPosition)
    {
        if (glasses.Length != 1)
            for (int i = 0; i < allGlassTransforms.Length; i++)
            {
                allGlassRb[i].isKinematic = false;
                allGlassRb[i].GetComponent<MeshCollider>().enabled = true;

                // Random.Range with ints excludes the maximum, so x falls in -6 to 5 and y in 2 to
                // 7. The explosion centre is the hit glass shifted sideways and upward by that
                // much, pushing with force 20 within radius 55.
                Vector3 randomScaleVolume_Horizontal = new Vector3(Random.Range(-6, 6), Random.Range(2, 8), 0);
                allGlassRb[i].AddExplosionForce(20f, transformPosition + randomScaleVolume_Horizontal, 55f);
            }
        else {
            allGlassRb[0].isKinematic = false;
            allGlassRb[0].GetComponent<MeshCollider>().enabled = true;

            Vector3 randomScaleVolume_Horizontal = new Vector3(Random.Range(-6, 6), Random.Range(2, 8), 0);
            allGlassRb[0].AddExplosionForce(20f, transformPosition + randomScaleVolume_Horizontal, 55f);
        }

        // Lowers the glass set's parent to y -0.5, keeping its x and z.
        transform.parent.localPosition = new Vector3(transform.parent.localPosition.x, -0.5f, transform.parent.localPosition.z);

        if(glasses.Length != 1)
        for (int i = 0; i < allGlassTransforms.Length; i++) {
            // Only the first glass's tween regrows the chosen glass, so SwapGlasses runs once.
            bool first = i == 0;
            // Every pane flattens to a Y scale of 2 over 0.15 s; the regrow is skipped when the
            // chosen pane's scale is zero.
            allGlassTransforms[i].DOScaleY(2f, 0.15f).OnComplete(()=> {

                if (first && glasses[chosenGlass].transform.localScale!=Vector3.zero)
                glasses[chosenGlass].transform.DOScaleY(2.25f, 0.15f).SetEase(Ease.OutElastic).
                    OnComplete(SwapGlasses);
            });
        }
    }
}
