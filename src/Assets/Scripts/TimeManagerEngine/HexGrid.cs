using System.Collections.Generic;

namespace TimeManagerEngine
{
    public class HexGrid : wqLocalSingletonBehaviour<HexGrid>
    {
        public List<LDGridCell> cells = new List<LDGridCell>();

        public void LoadData(List<LDGridCell> cells)
        {
            this.cells = cells;
        }
    }
}
