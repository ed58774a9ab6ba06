using System;
using UnityEngine;

namespace TimeManagerEngine
{
	public class MetaMapManager : wqLocalSingletonBehaviour<MetaMapManager>
	{
		public wqWindowManager windowManager;
		public GameObject selectEffect;

		public event Action OnMapButtonUpdate;

		public void UpdateButtons()
		{
		}
	}
}
