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

        public static Dictionary<BoostType, float> BoostCooldownTime = new Dictionary<BoostType, float>();
        public static Dictionary<BoostType, float> BoostWorkTime = new Dictionary<BoostType, float>();

        public Dictionary<BoostType, Boost> boosts = new Dictionary<BoostType, Boost>();

        public event Action<BoostType> event_boostUsed;

        public float MovementSpeedCoeff { get { return 1f; } }
        public float WorkSpeedCoeff { get { return 1f; } }

        public void LoadData(string availableBoosts)
        {
            string[] available = availableBoosts.Split(',');
            boosts.Clear();
            foreach (BoostType boostType in Enum.GetValues(typeof(BoostType)))
            {
                Boost boost = new Boost();
                boost.isAvailable = Array.IndexOf(available, boostType.ToString()) >= 0;
                boosts[boostType] = boost;
            }
        }

        public void UseBoost(BoostType boostType)
        {
        }

        public void OffFreeUpgrade()
        {
        }
    }
}
