/*
 * Singleton component that takes the level's grid cells through LoadData.
 */
using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class HexGrid : wqLocalSingletonBehaviour<HexGrid>
    {
        public void LoadData(List<LDGridCell> cells)
        {
        }
    }
}
