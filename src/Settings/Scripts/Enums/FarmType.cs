/*
 * Four farm crops, from strawberry at 0 to pumpkin at 3.
 */
namespace TimeManagerEngine
{
    public enum FarmType
    {
        strawberry,
        corn,
        grapes,
        pumpkin
    };
}
