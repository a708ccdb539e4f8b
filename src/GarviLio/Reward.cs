/*
 * Static global state for a reward: id, ad type, amounts, a callback and a just-watched-video-ads
 * flag.
 */
using System;
using UnityEngine;

namespace GarviLio
{

    public static class Reward
    {
        public static int id = 0;
        public static AdType type = AdType.None;
        public static int amount = 0;
        public static int[] amountArray;
        public static Action callback;
        public static bool justWatchedVideoAds;
    }
}
