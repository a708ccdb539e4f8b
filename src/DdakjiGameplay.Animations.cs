/*
 * Part of the DdakjiGameplay component, holding two coroutines. Each waits one frame and then
 * ends, so running either changes nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using GarviLio;
using DanielLochner.Assets.SimpleScrollSnap;
using System;
using EasyMobile;

public partial class DdakjiGameplay : MonoBehaviour
{
    IEnumerator UIAnimationStarter()
    {
        yield return null;
    }
    IEnumerator AnimationBallFalls()
    {
        yield return null;
    }
}
