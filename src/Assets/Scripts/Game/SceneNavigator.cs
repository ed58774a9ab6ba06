/*
 * Map scenes: MetaMap is 0, SecondaryMetaMap is 1.
 */
namespace TimeManagerEngine
{
    public enum CurrentScene
    {
        MetaMap,
        SecondaryMetaMap
    };
}
