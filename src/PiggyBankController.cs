/*
 * Component with one private coroutine that waits one frame and then ends.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using GarviLio;

public class PiggyBankController : MonoBehaviour
{
    private IEnumerator ICoinsFly()
    {
        yield return null;
    }
}
