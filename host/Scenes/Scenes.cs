/*
 * Registers six scene names with Engine, each paired with the static method that builds that
 * scene's objects. Boot calls this before loading any level, and two of the names use different
 * builders of MapScene.
 */
using UnityEngine;

namespace Host
{
    public static class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene("Loader", LoaderScene.Build);
            Engine.RegisterScene("MainMenu", MainMenuScene.Build);
            Engine.RegisterScene("Game_temp", GameScene.Build);
            Engine.RegisterScene("Screensaver1", ScreensaverScene.Build);
            Engine.RegisterScene("MetaMap", MapScene.BuildMetaMap);
            Engine.RegisterScene("SecondaryMetaMap", MapScene.BuildSecondaryMetaMap);
        }
    }
}
