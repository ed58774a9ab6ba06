using System;

namespace TimeManagerEngine
{
    public class TutorialsManager : wqLocalSingletonBehaviour<TutorialsManager>
    {
        private static readonly int[] levelsWithImplementation = { 12, 21, 34 };

        public bool HasImplementationForLevel(int level)
        {
            return Array.IndexOf(levelsWithImplementation, level) >= 0;
        }
    }
}
