// Replacement for NiobiumStudios' daily rewards: a reward list, GetReward(day), and a claim that
// raises onClaimPrize(day).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NiobiumStudios
{
    [Serializable]
    public class Reward
    {
        public int reward;
    }

    public class DailyRewardsCore<T> : MonoBehaviour where T : DailyRewardsCore<T>
    {
        public static T instance;

        void Awake() => instance = (T)this;
    }

    public class DailyRewards : DailyRewardsCore<DailyRewards>
    {
        public List<Reward> rewards = new List<Reward>();

        public static event Action<int> onClaimPrize;

        /// <summary>Days count from 1.</summary>
        public Reward GetReward(int day) => rewards[day - 1];

        public void ClaimPrize(int day) => onClaimPrize?.Invoke(day);

        internal static void Reset() => onClaimPrize = null;
    }
}
