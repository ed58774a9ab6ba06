/*
 * Enables only the tutorial implementation paired with the current level, and answers whether a
 * given level has one.
 */
using System;

namespace TimeManagerEngine
{
    public class TutorialsManager : wqLocalSingletonBehaviour<TutorialsManager>
    {
        /// <summary>
        /// Parallel to implementations: entry i is the level for implementations[i], so that array
        /// must use this order and hold at most three items.
        /// </summary>
        private static readonly int[] levelsWithImplementation = { 12, 21, 34 };

        public TutorialImplementation[] implementations;

        public override void DoAwake()
        {
            for (int i = 0; i < implementations.Length; i++)
            {
                implementations[i].gameObject.SetActive(levelsWithImplementation[i] == Player.I.CurrentLevel);
            }
        }

        public bool HasImplementationForLevel(int level)
        {
            return Array.IndexOf(levelsWithImplementation, level) >= 0;
        }
    }
}
