using System.Collections.Generic;

namespace TimeManagerEngine
{
    public static class DDTaskManager
    {
        public static Dictionary<ObjectType, int> tasks = new Dictionary<ObjectType, int>();

        public static void AddToList(ObjectType objectType, int amount)
        {
            int have;
            tasks.TryGetValue(objectType, out have);
            tasks[objectType] = have + amount;
        }
    }
}
