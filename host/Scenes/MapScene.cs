/*
 * Builds the two world-map scenes from one routine; the scenes differ only in background, level
 * range and which levels have an animated building. Build makes a camera and a MetaMapManager
 * root. It then adds the background, clouds, environment buildings, a grid of level buttons and a
 * bottom panel. Last comes a window manager with the shared settings and extras panels plus a lock
 * message. All nodes hang off the MetaMap root, which is how MenuWindows.AddExtras chooses the
 * map's handler names.
 */
using TimeManagerEngine;
using UnityEngine;

namespace Host
{
    public static class MapScene
    {
        public static void BuildMetaMap()
        {
            // Levels 1 through 50, with environment buildings at levels 5, 15, 30 and 45; each
            // building sprite is map_building_ plus its level, such as map_building_15.
            Build("map_back_1", 1, 50, new[] { 5, 15, 30, 45 });
        }

        public static void BuildSecondaryMetaMap()
        {
            // Levels 51 through 60, with one environment building at level 55.
            Build("map_back_2", 51, 60, new[] { 55 });
        }

        static void Build(string background, int firstLevel, int lastLevel, int[] environmentLevels)
        {
            Kit.Node<Camera>(null, "Main Camera");
            MetaMapManager map = Kit.Node<MetaMapManager>(null, "MetaMap");
            GameObject root = map.gameObject;
            Kit.Sprite(root, "Background", background);

            SkyClouds(root);
            GameObject environment = Kit.Node(root, "EnvironmentObjects");
            foreach (int level in environmentLevels)
            {
                MapEnvironmentObject envObject = Kit.Node<MapEnvironmentObject>(environment, "Object" + level);
                envObject.levelNum = level;
                envObject.envObject = Kit.Sprite(envObject.gameObject, "Building", "map_building_" + level, false).gameObject;
                envObject.anim = envObject.gameObject.AddComponent<Animation>();
            }

            map.selectEffect = Kit.Sprite(root, "SelectEffect", "select_effect").gameObject;
            tk2dSpriteCollectionData atlas = Kit.Node<tk2dSpriteCollectionData>(root, "MapButtonsAtlas");
            GameObject levels = Kit.Node(root, "Levels");
            for (int level = firstLevel; level <= lastLevel; level++)
            {
                // place counts from 0 within this map, so button positions don't depend on the
                // first level number.
                int place = level - firstLevel;
                // Buttons are placed ten per row, 200 apart: x = -900 + (place % 10) * 200, y =
                // -400 + (place / 10) * 200. Level 23 has place 22, so x = -500 and y = 0. Fifty
                // levels fill five rows from y = -400 to 400, and the second map's ten levels fill
                // one row at y = -400.
                tk2dUIItem item = Kit.Button(levels, "Level" + level, null, "spot_1").At(-900 + place % 10 * 200, -400 + place / 10 * 200);
                MapLevelButton button = item.gameObject.AddComponent<MapLevelButton>();
                button.levelNum = level;
                button.btnCollider = item.gameObject.AddComponent<Collider>();
                button.btnRenderer = item.gameObject.AddComponent<MeshRenderer>();
                button.mapButtonAtlas = atlas;
                button.buttonSprite = item.GetComponent<tk2dSprite>();
                button.FlagSprite = Kit.Sprite(item.gameObject, "Point", "Point_Closed");
                button.flag = Kit.Sprite(item.gameObject, "Flag", "flag").gameObject;
                button.starsGroup = Kit.Node(item.gameObject, "Stars");
                // One star sprite per possible star, Player.MAX_STARS in all, named from Star1
                // upward.
                button.stars = new GameObject[Player.MAX_STARS];
                for (int i = 0; i < button.stars.Length; i++)
                {
                    button.stars[i] = Kit.Sprite(button.starsGroup, "Star" + (i + 1), "star").gameObject;
                }
                // Each level has its own road sprite, road_ plus the level number, for example
                // road_51 on the second map.
                button.road = Kit.Sprite(item.gameObject, "Road", "road_" + level).gameObject;
            }

            GameObject panel = Kit.Node(root, "Panel");
            Kit.Label(Kit.Button(panel, "PlayButton", map, "OnButtonPlay_Clicked").gameObject, "Label", "title_btn_play");
            Kit.Label(Kit.Button(panel, "MenuButton", map, "OnButtonBack_Clicked").gameObject, "Label", "map_btn_menu");

            wqWindowManager windows = Kit.Node<wqWindowManager>(root, "Windows");
            map.windowManager = windows;
            windows.gameObject.AddComponent<wqSingleWindowManager>().wndManager = windows;
            // The settings and extras lambdas capture windows, which already exists here, and open
            // their panels on click; the panels are added just below.
            Kit.Label(Kit.Button(panel, "SettingsButton", () => windows.ShowWnd("SettingsPanel", true, false, true)).gameObject, "Label", "title_btn_settings");
            Kit.Label(Kit.Button(panel, "ExtrasButton", () => windows.ShowWnd("ExtrasPanel", true, false, true)).gameObject, "Label", "map_btn_extras");
            // The map gets settings and extras, but no achievements panel.
            MenuWindows.AddSettings(windows);
            MenuWindows.AddExtras(windows);

            LockMessagePanel locked = Kit.Window<LockMessagePanel>(windows, "LockMessagePanel");
            // Unlike the profile dialogs, the lock message gets localization keys for its title
            // and body.
            Kit.Set(locked, "textTitle", Kit.Label(locked.gameObject, "Title", "map_txt_locked_header"));
            Kit.Set(locked, "textBody", Kit.Label(locked.gameObject, "Body", "map_dlg_level_locked"));
            Kit.Button(locked.gameObject, "OK", locked, "OnButtonClick_Ok");
        }

        /// <summary>
        /// Places four clouds that share one atlas, using sprites cloud_1 to cloud_4.
        /// </summary>
        static void SkyClouds(GameObject root)
        {
            GameObject clouds = Kit.Node(root, "SkyClouds");
            tk2dSpriteCollectionData atlas = Kit.Node<tk2dSpriteCollectionData>(clouds, "CloudsAtlas");
            for (int index = 1; index <= 4; index++)
            {
                // x = -1500 + index * 600 spaces the clouds 600 apart at -900, -300, 300 and 900;
                // clouds 1 and 2 sit at y = 300, clouds 3 and 4 higher at 550.
                SkyCloud cloud = Kit.Node<SkyCloud>(clouds, "Cloud" + index).At(-1500 + index * 600, index < 3 ? 300 : 550);
                cloud.index = index;
                cloud.cloudAtlas = atlas;
                cloud.cloudSprite = cloud.gameObject.AddComponent<tk2dSprite>();
                cloud.cloudSprite.SetSprite(atlas, "cloud_" + index);
            }
        }
    }
}
