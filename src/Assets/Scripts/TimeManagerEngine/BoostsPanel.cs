/*
 * Waits frame by frame until BoostsManager has a non-empty boosts list, then activates only those
 * UI boost items whose boost is available.
 */
using System.Collections;
using UnityEngine;

namespace TimeManagerEngine
{
    public class BoostsPanel : MonoBehaviour
    {

        [SerializeField]
        private System.Collections.Generic.List<UIBoostItem> boostItems;


        IEnumerator Start()
        {
            while (wqLocalSingletonBehaviour<BoostsManager>.I.boosts == null ||
                   wqLocalSingletonBehaviour<BoostsManager>.I.boosts.Count == 0)
            {
                yield return null;
            }

            int availableCount = 0;
            foreach (UIBoostItem boostItem in boostItems)
            {
                boostItem.gameObject.SetActive(boostItem.boost.isAvailable);
                if (boostItem.boost.isAvailable)
                {
                    availableCount++;
                }
            }

            
        }
    }
}
