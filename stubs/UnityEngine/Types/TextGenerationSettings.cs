// Stand-in for Unity's TextGenerationSettings (Unity is not here): the font size and extents a text is laid out with.
namespace UnityEngine
{
    public struct TextGenerationSettings
    {
        public int fontSize;
        public Vector2 generationExtents;
    }
}
