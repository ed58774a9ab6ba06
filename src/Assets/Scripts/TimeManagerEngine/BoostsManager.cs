/*
 * Tracks four boosts through availability, use, timed work and cooldown. LoadData builds one Boost
 * per BoostType from a comma-separated list of enabled names. UseBoost starts a boost and raises
 * event_boostUsed. Update, driven by AppTimer.I.gameDTime, counts work time down, calls StopBoost,
 * then counts the cooldown down until the boost is ready again. The free-upgrade boosts are marked
 * toggled, so they run until OffFreeUpgrade ends them.
 */
using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class BoostsManager : wqLocalSingletonBehaviour<BoostsManager>
    {
        public enum BoostType
        {
            FreezeTime,
            FreezeTimeBonused,
            FreeUpgrade,
            FreeUpgradeBonused
        }

        [Serializable]
        public class Boost
        {
            public bool isAvailable;
            public bool isReadyToUse;
            public bool isToggled;
            public bool isWorking;
            public float remainingWorkTime;

            public float RemainingCooldownTime { get; set; }
        }

        /// <summary>
        /// Seconds a boost waits after it stops before it can be used again; StopBoost copies this
        /// into RemainingCooldownTime.
        /// </summary>
        public static Dictionary<BoostType, float> BoostCooldownTime = new Dictionary<BoostType, float>
        {
            { BoostType.FreezeTime, 60f },
            { BoostType.FreezeTimeBonused, 45f },
            { BoostType.FreeUpgrade, 90f },
            { BoostType.FreeUpgradeBonused, 60f }
        };

        /// <summary>
        /// Seconds a boost stays active once used; the free-upgrade entries are float.MaxValue
        /// because Update never decrements toggled boosts.
        /// </summary>
        public static Dictionary<BoostType, float> BoostWorkTime = new Dictionary<BoostType, float>
        {
            { BoostType.FreezeTime, 15f },
            { BoostType.FreezeTimeBonused, 25f },
            { BoostType.FreeUpgrade, float.MaxValue },
            { BoostType.FreeUpgradeBonused, float.MaxValue }
        };

        public Dictionary<BoostType, Boost> boosts = new Dictionary<BoostType, Boost>();

        public event Action<BoostType> event_boostUsed;

        public float MovementSpeedCoeff { get { return 1f; } }
        public float WorkSpeedCoeff { get { return 1f; } }

        public void LoadData(string availableBoosts)
        {
            // Names must match the enum names exactly, with no spaces: "FreezeTime,FreeUpgrade"
            // enables two boosts, while "FreezeTime, FreeUpgrade" enables only FreezeTime.
            string[] available = availableBoosts.Split(',');
            // Every Boost object is replaced, so references taken before a reload no longer track
            // state.
            boosts.Clear();
            foreach (BoostType boostType in Enum.GetValues(typeof(BoostType)))
            {
                Boost boost = new Boost();
                boost.isAvailable = Array.IndexOf(available, boostType.ToString()) >= 0;
                boost.isReadyToUse = boost.isAvailable;
                boosts[boostType] = boost;
            }
        }

        public void UseBoost(BoostType boostType)
        {
            // Throws if LoadData has not filled the dictionary yet.
            Boost boost = boosts[boostType];
            if (!boost.isAvailable || !boost.isReadyToUse)
                return;

            boost.isReadyToUse = false;
            boost.isWorking = true;
            // Toggled boosts skip the countdown in Update and stay on until OffFreeUpgrade stops
            // them.
            boost.isToggled = boostType == BoostType.FreeUpgrade || boostType == BoostType.FreeUpgradeBonused;
            boost.remainingWorkTime = BoostWorkTime[boostType];

            if (event_boostUsed != null)
            {
                event_boostUsed(boostType);
            }
        }

        public void OffFreeUpgrade()
        {
            foreach (BoostType boostType in new[] { BoostType.FreeUpgrade, BoostType.FreeUpgradeBonused })
            {
                if (boosts[boostType].isWorking)
                {
                    StopBoost(boostType);
                    if (event_boostUsed != null)
                    {
                        event_boostUsed(boostType);
                    }
                }
            }
        }

        private void StopBoost(BoostType boostType)
        {
            Boost boost = boosts[boostType];
            boost.isWorking = false;
            boost.isToggled = false;
            boost.remainingWorkTime = 0;
            // Starts the cooldown; isReadyToUse is still false from UseBoost, which is what makes
            // Update count this down.
            boost.RemainingCooldownTime = BoostCooldownTime[boostType];
        }

        private void Update()
        {
            float dTime = AppTimer.I.gameDTime;
            foreach (KeyValuePair<BoostType, Boost> pair in boosts)
            {
                Boost boost = pair.Value;
                if (boost.isWorking)
                {
                    if (boost.isToggled)
                        continue;
                    // Example: FreezeTime starts with 15 s of work; at 0 or below StopBoost starts
                    // its 60 s cooldown, so it is ready about 75 s of game time after use.
                    boost.remainingWorkTime -= dTime;
                    // StopBoost changes only the Boost object, not the dictionary, so calling it
                    // inside this foreach keeps the enumeration valid.
                    if (boost.remainingWorkTime <= 0)
                        StopBoost(pair.Key);
                }
                else if (boost.isAvailable && !boost.isReadyToUse)
                {
                    boost.RemainingCooldownTime -= dTime;
                    if (boost.RemainingCooldownTime <= 0)
                    {
                        // Clamps the last frame's overshoot so the value never goes negative.
                        boost.RemainingCooldownTime = 0;
                        boost.isReadyToUse = true;
                    }
                }
            }
        }
    }
}
