/*
 * Static entry point that takes an object type and an amount; its body does nothing with either.
 */
namespace TimeManagerEngine
{
    public static class DDTaskManager
    {
        public static void AddToList(ObjectType objectType, int amount)
        {
        }
    }
}
