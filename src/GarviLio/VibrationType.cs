/*
 * Named vibration strengths and feedback kinds, from Light through Hard.
 */
using UnityEngine;

namespace GarviLio
{
    public enum VibrationType
    {
        Light,
        Medium,
        Success,
        Fail,
        Click,
        Hard
    }
}
