using UnityEngine;

namespace Host
{
    public static class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene("Loader", LoaderScene.Build);
            Engine.RegisterScene("MainMenu", MainMenuScene.Build);
        }
    }
}
