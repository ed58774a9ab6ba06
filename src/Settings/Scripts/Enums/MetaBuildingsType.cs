/*
 * Three meta-map buildings, valued 0 to 2 in declaration order.
 */
namespace TimeManagerEngine
{
    public enum MetaBuildingsType
    {
        EngineersBuilding,        
        ResearchersBuilding,       
        RoadMastersBuilding,   
    };
}
