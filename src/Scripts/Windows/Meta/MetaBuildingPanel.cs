/*
 * Declares only a static NewCoins counter shared by all code in the process.
 */
using UnityEngine;

namespace TimeManagerEngine
{
	public class MetaBuildingPanel : MonoBehaviour
	{
		public static int NewCoins;
	}
}
