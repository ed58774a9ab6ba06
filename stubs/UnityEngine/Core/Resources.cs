// Stand-in for UnityEngine.Resources (Unity is not here): a sprite path gives a blank sprite named after the path; nothing else is loaded.
namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T).IsAssignableFrom(typeof(Sprite)) && !string.IsNullOrEmpty(path))
            {
                Sprite sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0f, 0f, 4f, 4f), new Vector2(0.5f, 0.5f));
                sprite.name = path;
                return (T)(Object)sprite;
            }
            return null;
        }
    }
}
