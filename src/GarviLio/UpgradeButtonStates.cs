/*
 * States an upgrade button can be in: Full, Video or Free.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using GarviLio;

namespace GarviLio
{
    public enum UpgradeButtonStates
    {
        Full,
        Video,
        Free
    }
}
