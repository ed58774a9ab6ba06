/*
 * Counts of each resource kind, one int field per ResourceType. Both indexers map enum values to
 * fields, and every bulk operation loops over indices 0 up to Res_MaxIndex through them. The
 * worker-related members only look at the four worker kinds. Arithmetic goes through the int
 * indexer, so any enum value without a case throws.
 */
using System;
using System.Collections.Generic;

namespace TimeManagerEngine
{
	[Serializable]
	public class ResourcesAmount
	{
		/// <summary>
		/// The four resource kinds treated as workers. haveWorkers, WorkersTypes, IsEnoughWorkers
		/// and ResetWorkers consider only these.
		/// </summary>
		private static readonly ResourceType[] workerTypes =
		{
			ResourceType.Res_Worker,
			ResourceType.Res_Fireman,
			ResourceType.Res_Wizard,
			ResourceType.Res_Humorist
		};

		public int food;
		public int wood;
		public int stone;
		public int gem;
		public int worker;
		public int fireman;
		public int wizard;
		public int humorist;
		public int trouvaille;

		public ResourcesAmount()
		{
		}

		/// <summary>
		/// Starts from all zeros and adds every count from other, giving a separate object with the
		/// same numbers.
		/// </summary>
		public ResourcesAmount(ResourcesAmount other)
		{
			AddResources(other);
		}

		/// <summary>
		/// Casts the int to ResourceType; any value without a matching case throws
		/// IndexOutOfRangeException, for both get and set.
		/// </summary>
		public int this[int index]
		{
			get
			{
				switch ((ResourceType)index)
				{
					case ResourceType.Res_Food: return food;
					case ResourceType.Res_Wood: return wood;
					case ResourceType.Res_Stone: return stone;
					case ResourceType.Res_Gem: return gem;
					case ResourceType.Res_Worker: return worker;
					case ResourceType.Res_Fireman: return fireman;
					case ResourceType.Res_Wizard: return wizard;
					case ResourceType.Res_Humorist: return humorist;
					case ResourceType.Res_Trouvaille: return trouvaille;
					default: throw new IndexOutOfRangeException("ResourcesAmount has no resource " + index);
				}
			}
			set
			{
				switch ((ResourceType)index)
				{
					case ResourceType.Res_Food: food = value; break;
					case ResourceType.Res_Wood: wood = value; break;
					case ResourceType.Res_Stone: stone = value; break;
					case ResourceType.Res_Gem: gem = value; break;
					case ResourceType.Res_Worker: worker = value; break;
					case ResourceType.Res_Fireman: fireman = value; break;
					case ResourceType.Res_Wizard: wizard = value; break;
					case ResourceType.Res_Humorist: humorist = value; break;
					case ResourceType.Res_Trouvaille: trouvaille = value; break;
					default: throw new IndexOutOfRangeException("ResourcesAmount has no resource " + index);
				}
			}
		}

		public int this[ResourceType type]
		{
			get { return this[(int)type]; }
			set { this[(int)type] = value; }
		}

		public bool haveWorkers
		{
			get
			{
				foreach (ResourceType type in workerTypes)
				{
					if (this[type] > 0)
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Builds a new list on each call, in the order of workerTypes, holding only kinds whose
		/// count is above zero.
		/// </summary>
		public List<ResourceType> WorkersTypes
		{
			get
			{
				List<ResourceType> types = new List<ResourceType>();
				foreach (ResourceType type in workerTypes)
				{
					if (this[type] > 0)
					{
						types.Add(type);
					}
				}
				return types;
			}
		}

		public void AddResources(ResourcesAmount other)
		{
			// Relies on every index from 0 to Res_MaxIndex - 1 having an indexer case; a gap in
			// the enum would throw.
			for (int i = 0; i < (int)ResourceType.Res_MaxIndex; i++)
			{
				this[i] += other[i];
			}
		}

		/// <summary>
		/// Checks every kind before changing anything. Example: with wood 3 and other.wood 5,
		/// passing false leaves wood at 3, while passing true makes it -2. Both calls return false.
		/// </summary>
		public bool DecreaseResources(ResourcesAmount other, bool decreaseIfNotEnough)
		{
			bool enough = true;
			for (int i = 0; i < (int)ResourceType.Res_MaxIndex; i++)
			{
				if (this[i] < other[i])
				{
					enough = false;
				}
			}

			if (enough || decreaseIfNotEnough)
			{
				for (int i = 0; i < (int)ResourceType.Res_MaxIndex; i++)
				{
					this[i] -= other[i];
				}
			}

			return enough;
		}

		public void Clear()
		{
			for (int i = 0; i < (int)ResourceType.Res_MaxIndex; i++)
			{
				this[i] = 0;
			}
		}

		/// <summary>
		/// Only worker counts are compared; food, wood and the other kinds in need are ignored.
		/// </summary>
		public bool IsEnoughWorkers(ResourcesAmount need)
		{
			foreach (ResourceType type in workerTypes)
			{
				if (this[type] < need[type])
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Zeroes the worker counts in place and returns the same object so calls can be chained.
		/// </summary>
		public ResourcesAmount ResetWorkers()
		{
			foreach (ResourceType type in workerTypes)
			{
				this[type] = 0;
			}
			return this;
		}
	}
}
