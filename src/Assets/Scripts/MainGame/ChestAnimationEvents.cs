/*
 * Forwards the chest's Dead animation event to the linked chest's OnDead.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class ChestAnimationEvents : MonoBehaviour
	{
		[SerializeField] private Chest m_Target;

		private void DeadEvent()
        {
			m_Target.OnDead();
		}
	}
}
