/*
 * Shows an upgrade marker on a building whose available action is an upgrade. The sprite depends
 * on whether the upgrade can be done now and whether a free-upgrade boost is running. The marker
 * redraws when resources change or a free-upgrade boost is used, and the handlers are unsubscribed
 * when the object is destroyed.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class UpgradeableBuilding : MonoBehaviour
    {
        [SerializeField] private tk2dSprite upgradeableIcon;
        
        private BaseBuilding curBuilding;
        void Start()
        {
            curBuilding = GetComponent<BaseBuilding>();
            if (curBuilding == null) return;
            // Buildings that cannot be upgraded keep the icon hidden and never subscribe to the
            // events.
            if (GameLogicManager.I.GetAvailableAction(curBuilding, true) != ActionType.Act_Obj_Upgrade)
            {
                upgradeableIcon.gameObject.SetActive(false);
                return;
            }


            upgradeableIcon.gameObject.SetActive(true);

            Player.I.event_resourcesAmountChanged += UpdateIcon;
            BoostsManager.I.event_boostUsed += UpdateIcon;
            UpdateIcon(Player.I.ResourcesHave);
        }

        void UpdateIcon(BoostsManager.BoostType boostType)
        {
            // The other overload does not read its amount, so null is passed.
            if (boostType == BoostsManager.BoostType.FreeUpgrade||boostType==BoostsManager.BoostType.FreeUpgradeBonused)UpdateIcon(null);
            
        }

        void UpdateIcon(ResourcesAmount amount)
        {
            bool isEnough = GameLogicManager.I.CheckIfActionCanBeDone(ActionType.Act_Obj_Upgrade, curBuilding);
            string spriteName = isEnough ? "building_enough_resources_to_upgrade" : "building_not_enough_resources_to_upgrade";
            if (isEnough&&(BoostsManager.I.boosts[BoostsManager.BoostType.FreeUpgrade].isWorking||BoostsManager.I.boosts[BoostsManager.BoostType.FreeUpgradeBonused].isWorking))
            {
                // The bonus sprite is used only when the upgrade can already be done.
                spriteName += "_bonuce";
            }
            upgradeableIcon.SetSprite(spriteName);



        }

        void OnDestroy()
        {
            if (Player.I != null)
            {
                Player.I.event_resourcesAmountChanged -= UpdateIcon;
                BoostsManager.I.event_boostUsed -= UpdateIcon;
            }
        }

    }
}
