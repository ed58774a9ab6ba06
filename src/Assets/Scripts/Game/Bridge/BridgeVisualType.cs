/*
 * Bridge visual sides: left is 0, right is 1.
 */
namespace TimeManagerEngine
{
    public enum BridgeVisualType
    {
        left,
        right,
    };
}
