using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class EnvironmentManager : wqLocalSingletonBehaviour<EnvironmentManager>
    {
        public void LoadData(List<LDEnvObject> envObjects, int snow)
        {
        }

        public void ClearAll()
        {
        }
    }
}
