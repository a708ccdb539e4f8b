/*
 * Moves the bot runners toward their targets and eliminates them on red lights. botsData[i]
 * describes bots[i], and the input manager's sortMove list holds the data of bots still in play.
 * StopChars rebuilds that list, picks at most one listed bot to die and rebuilds it again without
 * that bot. Update moves every listed bot while isMove is set. A bot that reaches the success
 * line's z is marked successful, starts dancing and drops out of the list at the next rebuild.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RedLightGreenLigthBotController : MonoBehaviour
{
    [SerializeField]
    private Transform[] bots;

    [SerializeField]
    private List<BotData> botsData;

    [SerializeField]
    private RedLightInputManager InputManager;

    /// <summary>
    /// Per-bot state; entries are matched to their transforms by their position in botsData, found
    /// by reference with IndexOf.
    /// </summary>
    [System.Serializable]
    public class BotData
    {
        public Vector3 movePos;
        public float speed;
        public bool death;
        public int lightCount;
        public Vector3 firstPos;
        public bool success;
    }

    public bool isMove;



    public void Init()
    {
        InputManager.sortMove.Clear();
        for (int i = 0; i < bots.Length; i++)
        {
            botsData[i].firstPos = bots[i].position;
            InputManager.sortMove.Add(botsData[i]);
        }
    }

    public void StopChars(int lightCount)
    {
        // One index from 0 to 4 into the live list is picked; if the list is shorter than that, no
        // bot dies this time, for example a = 3 with only two bots left.
        int a = Random.Range(0, 5);
        InputManager.sortMove.Clear();
        for (int i = 0; i < bots.Length; i++)
        {
            if (botsData[i].death == false && botsData[i].success == false)
            {
                InputManager.sortMove.Add(botsData[i]);
            }
        }

        for (int i = 0; i < InputManager.sortMove.Count; i++)
        {
            if (i == a)
            {
                InputManager.sortMove[i].death = true;
                // IndexOf matches the same object reference, which maps the list entry back to its
                // transform.
                int botIndex = botsData.IndexOf(InputManager.sortMove[i]);
                StartCoroutine(DeathChar(bots[botIndex], InputManager.sortMove[i]));
            }
        }
        InputManager.sortMove.Clear();

        for (int i = 0; i < botsData.Count; i++)
        {
            if (botsData[i].death == false && botsData[i].success == false)
            {
                InputManager.sortMove.Add(botsData[i]);
            }
        }
    }


    private void Update()
    {
        // The fixed 2 scales each bot's speed, so a speed of 3 moves 6 units per second.
        MoveChar(2);
    }
    public void MoveChar(float time)
    {
        if (isMove == false)
            return;

        for (int i = 0; i < InputManager.sortMove.Count; i++)
        {
            int botIndex = botsData.IndexOf(InputManager.sortMove[i]);
            Moving(bots[botIndex], InputManager.sortMove[i], time);
        }
    }

    public void ResetChars()
    {
        InputManager.sortMove.Clear();
        for (int i = 0; i < bots.Length; i++)
        {
            // Bots go back to the positions Init recorded, and Init then refills sortMove with
            // every bot.
            bots[i].position = botsData[i].firstPos;
            botsData[i].death = false;
            botsData[i].lightCount = 0;
            botsData[i].success = false;
            bots[i].gameObject.SetActive(true);
        }
        Init();
    }

    private void Moving(Transform tr, BotData data, float time)
    {

        Vector3 lookDir = data.movePos - tr.position;
        // Vertical difference is ignored so the runner only turns around the y axis. A runner
        // already at its target keeps its facing.
        lookDir.y = 0;
        if (lookDir != Vector3.zero)
            tr.forward = lookDir;
        tr.position = Vector3.MoveTowards(tr.position, data.movePos, data.speed * time * Time.deltaTime);

        // This check runs on every frame the bot moves, so the dancing flag is set again each
        // frame while the bot stays on the list.
        if (tr.position.z >= InputManager.SuccessTr.position.z)
        {
            MUST_Animator
                 .GetInstance()
                 .SetBool(tr.gameObject, Hashes.RedLightDancing, true);
            data.success = true;
        }
    }

    private IEnumerator DeathChar(Transform bot, BotData data)
    {
        Animator botAnim =
            MUST_Animator
                .GetInstance()
                .SetMultipleLayer(bot.gameObject, 2, Hashes.Diying, true);

        // Layer 2 plays the dying animation; a roll of 0 out of 0 to 4 holds it 3.03 s longer
        // before the layer weight is set back to 0.
        yield return new WaitForSeconds(0.40f);
        if (Random.Range(0, 5) < 1)
        {
            yield return new WaitForSeconds(3.03f);
        }
        else
        {
            StopCoroutine(DeathChar(bot, data));
        }

        botAnim.SetLayerWeight(2, 0);
    }

    private void Victory(Transform bot) { }
}
