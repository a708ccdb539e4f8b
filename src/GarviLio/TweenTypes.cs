/*
 * Kinds of tween: movement, scale, rotation and colour change.
 */
using UnityEngine;

namespace GarviLio
{
    public enum TweenTypes
    {
        MoveTo,
        ScaleTo,
        RotateTo,
        ColorTo
    }
}
