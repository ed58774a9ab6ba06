// Stand-in for Unity's TextureFormat (Unity is not here): the formats the callers name.
namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32 = 5
    }
}
