namespace TimeManagerEngine
{
    public class TutorialsManager : wqLocalSingletonBehaviour<TutorialsManager>
    {
        public bool HasImplementationForLevel(int level)
        {
            return false;
        }
    }
}
