/*
 * Builds shared panels into a given window manager, each registered under a fixed name that scene
 * code later opens, such as SettingsPanel or ExtrasPanel. Most buttons reach their handlers by
 * method-name string through Kit. Sliders and toggles subscribe C# events directly, and the Unity
 * UI panels use the local UiButton helper. AddExtras reads the scene root to pick handler names
 * for the main menu or the maps, then adds the art, music and guide panels. Guide resource counts
 * come from level JSON files under streaming assets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using TimeManagerEngine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Host
{
    // The menu's windows that the main menu and the maps share: settings with credits, achievements, extras.
    public static class MenuWindows
    {
        /// <summary>
        /// Adds SettingsPanel and CreditsPanel; PauseWindows calls this too, so a level's pause
        /// menu gets the same settings and credits windows.
        /// </summary>
        public static void AddSettings(wqWindowManager windows)
        {
            SettingsPanel settings = Kit.Window<SettingsPanel>(windows, "SettingsPanel");
            Kit.Label(settings.gameObject, "Title", "title_btn_settings");
            settings.windowManager = windows;
            settings.hideElement = Kit.Node<Animation>(settings.gameObject, "HideElement", false);

            // The sound and music buttons are made by Kit.Button with a handler name, then given a
            // tk2dSpriteButton, which the panel keeps.
            settings.soundButton = Kit.Button(settings.gameObject, "SoundButton", settings, "OnButtonSound_Clicked").gameObject.AddComponent<tk2dSpriteButton>();
            settings.soundSlider = Kit.Node<tk2dUIScrollbar>(settings.gameObject, "SoundSlider");
            // Slider and toggle handlers are subscribed with +=, so unlike the string-named
            // buttons the compiler checks them.
            settings.soundSlider.OnScroll += settings.OnSliderSound_ValueChanged;
            settings.SoundFill = Kit.Node<tk2dFilledSprite>(settings.soundSlider.gameObject, "Fill");
            settings.SoundFill.SetSprite("slider_fill");

            settings.musicButton = Kit.Button(settings.gameObject, "MusicButton", settings, "OnButtonMusic_Clicked").gameObject.AddComponent<tk2dSpriteButton>();
            settings.musicSlider = Kit.Node<tk2dUIScrollbar>(settings.gameObject, "MusicSlider");
            settings.musicSlider.OnScroll += settings.OnSliderMusic_ValueChanged;
            settings.MusicFill = Kit.Node<tk2dFilledSprite>(settings.musicSlider.gameObject, "Fill");
            settings.MusicFill.SetSprite("slider_fill");

            settings.fullScreenToggle = Kit.Node<tk2dUIToggleButton>(settings.gameObject, "Fullscreen");
            settings.fullScreenToggle.OnToggle += settings.OnToggleFullscreen_Toggle;
            settings.systemCursorToggle = Kit.Node<tk2dUIToggleButton>(settings.gameObject, "SystemCursor");
            settings.systemCursorToggle.OnToggle += settings.OnToggleSystemCursor_Changed;
            settings.higthComplexityToggle = Kit.Node<tk2dUIToggleButton>(settings.gameObject, "HardMode");
            settings.higthComplexityToggle.OnToggle += settings.OnToggleHigthComplexity_Toggle;

            Kit.Button(settings.gameObject, "Credits", settings, "OnButtonCredits_Clicked");
            Kit.Button(settings.gameObject, "OK", settings, "OnButtonOk_Clicked");
            Kit.Button(settings.gameObject, "Decline", settings, "OnButtonDecline_Clicked");
            // The event looks up CreditsPanel by name when it fires; the panel is created in the
            // next lines of this method, so it is registered before any click can reach it.
            settings.m_ShowCreditsEvent = Kit.Event(() => windows.ChangeWndTo("CreditsPanel"));

            CreditsPanel credits = Kit.Window<CreditsPanel>(windows, "CreditsPanel");
            Kit.Label(credits.gameObject, "Title", "title_btn_credits");
            Kit.Label(credits.gameObject, "Body", "credits_txt_body");
            Kit.Button(credits.gameObject, "OK", credits, "OnButtonOk_Clicked");
        }

        public static void AddAchievements(wqWindowManager windows)
        {
            // One element per AchievementType value below MAX, laid out in two rows, plus a shared
            // description box and an OK button.
            AchievementsPanel achievements = Kit.Window<AchievementsPanel>(windows, "AchievementsPanel");
            Kit.Label(achievements.gameObject, "Title", "title_btn_trophies");
            // The trophy atlas is made with no parent and turned into a prefab asset, so it is
            // outside the panel's hierarchy; every element references this one atlas.
            GameObject atlas = Kit.Node(null, "TrophiesAtlas");
            Engine.MakePrefab(atlas);
            tk2dSpriteCollectionData trophies = atlas.AddComponent<tk2dSpriteCollectionData>();

            for (int i = 0; i < (int)AchievementType.MAX; i++)
            {
                // The first MAX / 2 types form the upper row at y = 100, and the rest form the
                // lower row at y = -100. x steps by 120 from -360, so upper index 3 gives 3 * 120
                // - 360 = 0. The lower row subtracts a fixed 7 from the index, so lower index 9
                // gives (9 - 7) * 120 - 360 = -120.
                bool upperRow = i < (int)AchievementType.MAX / 2;
                AchievementElement element = Kit.Node<AchievementElement>(achievements.gameObject, ((AchievementType)i).ToString())
                    .At(upperRow ? i * 120 - 360 : (i - 7) * 120 - 360, upperRow ? 100 : -100);
                element.type = (AchievementType)i;
                element.trophieAtlas = trophies;
                element.trophieSprite = element.gameObject.AddComponent<tk2dSprite>();
                // offsetDirection carries the row as a sign: +1 for the upper row, -1 for the
                // lower.
                element.offsetDirection = upperRow ? 1 : -1;
                tk2dUIItem item = element.gameObject.AddComponent<tk2dUIItem>();
                // Press and release go to separate handlers rather than to a single click.
                item.OnDown += element.OnButtonAchievement_Down;
                item.OnUp += element.OnButtonAchievement_Up;
            }

            AchievementDescription description = Kit.Node<AchievementDescription>(achievements.gameObject, "Description");
            description.panel = Kit.Sprite(description.gameObject, "Panel", "achievement_description_back", false).gameObject;
            description.titleLabel = Kit.Text(description.panel, "Title");
            description.bodyLabel = Kit.Text(description.panel, "Body");

            Kit.Button(achievements.gameObject, "OK", achievements, "OnButtonOk_Clicked");
        }

        public static void AddExtras(wqWindowManager windows)
        {
            // Main-menu handlers carry the _InMainMenu suffix, and other scenes use the plain
            // name. MainMenuScene's windows sit under a root with MainMenuManager, so there Art
            // calls OnButtonClick_Art_InMainMenu; on the maps Art calls OnButtonClick_Art. The
            // windows node must already be placed in its scene hierarchy when this runs.
            string menuSuffix = windows.transform.root.GetComponent<MainMenuManager>() != null ? "_InMainMenu" : "";

            ExtrasPanel extras = Kit.Window<ExtrasPanel>(windows, "ExtrasPanel");
            Kit.Label(extras.gameObject, "Title", "title_btn_extras");
            Kit.Button(extras.gameObject, "Art", extras, "OnButtonClick_Art" + menuSuffix);
            Kit.Button(extras.gameObject, "Music", extras, "OnButtonClick_Music" + menuSuffix);
            Kit.Button(extras.gameObject, "Guides", extras, "OnButtonClick_Guides" + menuSuffix);
            // Credits uses one handler in both scenes and goes through m_ShowCreditsEvent to
            // CreditsPanel, which AddSettings adds; both scenes that call AddExtras also call
            // AddSettings.
            Kit.Button(extras.gameObject, "Credits", extras, "OnButtonCredits_Clicked");
            Kit.Button(extras.gameObject, "Cancel", extras, "OnButtonClick_Cansel" + menuSuffix);
            extras.m_ShowCreditsEvent = Kit.Event(() => windows.ChangeWndTo("CreditsPanel"));

            ArtPanel art = Kit.Window<ArtPanel>(windows, "ArtPanel");
            art.images = new List<Sprite>();
            // Loads Art/art_01 to Art/art_03 through D2 formatting; Resources.Load returns null
            // for a missing path, and that null goes into the list as it is.
            for (int i = 1; i <= 3; i++)
            {
                art.images.Add(Resources.Load<Sprite>("Art/art_" + i.ToString("D2")));
            }
            art.currentImage = Kit.Node<Image>(art.gameObject, "Picture");
            // Left and Right get no click listener here; the panel only keeps both buttons.
            art.LeftButton = UiButton(art.gameObject, "Left", null);
            art.RightButton = UiButton(art.gameObject, "Right", null);
            // OK is a Unity UI button, so its handler name goes through Kit.Call inside the
            // listener, with the same suffix rule as the extras buttons.
            UiButton(art.gameObject, "OK", () => Kit.Call(art, "OnButtonClick_Ok" + menuSuffix));

            wqWindowCustomClip music = Kit.Window<wqWindowCustomClip>(windows, "MusicPanel");
            Kit.Label(music.gameObject, "Title", "extras_btn_music");
            Sprite play = Resources.Load<Sprite>("extras_music_play");
            // A track button is made for each AudioClipId whose name starts with music_, and other
            // clips are skipped; each button is named after its id and labelled by the key
            // extras_txt_ plus that id.
            foreach (AudioClipId id in Enum.GetValues(typeof(AudioClipId)))
            {
                if (id.ToString().StartsWith("music_"))
                {
                    ExtrasMusicButton track = UiButton(music.gameObject, id.ToString(), null, play).gameObject.AddComponent<ExtrasMusicButton>();
                    track.id = id;
                    track.playSprite = play;
                    track.pauseSprite = Resources.Load<Sprite>("extras_music_pause");
                    Kit.Set(Kit.Node<Text>(track.gameObject, "Name").gameObject.AddComponent<LocalizationItem>(), "stringId", "extras_txt_" + id);
                }
            }
            // This OK hides the music panel by deactivating it directly, not through the window
            // manager.
            UiButton(music.gameObject, "OK", () => music.gameObject.SetActive(false));

            // The guides panel takes the same suffix so its OK handler matches the scene.
            AddGuides(windows, menuSuffix);
        }

        /// <summary>
        /// Builds GuidesPanel with its guide data, picture, text and four resource counters, plus a
        /// GuideButton template that GuideController receives as _buttonPrefab.
        /// </summary>
        private static void AddGuides(wqWindowManager windows, string menuSuffix)
        {
            GuideController guides = Kit.Window<GuideController>(windows, "GuidesPanel");
            Kit.Set(guides, "_guideData", LoadGuideData());
            Kit.Set(guides, "_guideParent", Kit.Node(guides.gameObject, "Levels").transform);
            Kit.Set(guides, "_guideLevelImage", Kit.Node<Image>(guides.gameObject, "Picture"));
            Kit.Set(guides, "_guideText", Kit.Node<Text>(guides.gameObject, "Text"));
            Kit.Set(guides, "_woodCount", Kit.Node<Text>(guides.gameObject, "Wood"));
            Kit.Set(guides, "_foodCount", Kit.Node<Text>(guides.gameObject, "Food"));
            // Field and node names differ here: _ironCount shows the Stone node and _colbCount
            // shows the Gem node.
            Kit.Set(guides, "_ironCount", Kit.Node<Text>(guides.gameObject, "Stone"));
            Kit.Set(guides, "_colbCount", Kit.Node<Text>(guides.gameObject, "Gem"));
            Kit.Set(guides, "Shadow", Kit.Node(guides.gameObject, "Shadow", false));
            UiButton(guides.gameObject, "OK", () => Kit.Call(guides, "OnButtonClick_Ok" + menuSuffix));

            // The guide button template has no parent and becomes a prefab asset; its Name text is
            // stored on the GuideButton, and the panel keeps the template.
            Button button = UiButton(null, "GuideButton", null);
            Kit.Set(button.gameObject.AddComponent<GuideButton>(), "_levelName", Kit.Node<Text>(button.gameObject, "Name"));
            Engine.MakePrefab(button.gameObject);
            Kit.Set(guides, "_buttonPrefab", button.gameObject);
        }

        /// <summary>
        /// Builds a GuideData with one LevelGuide and one image path per level, from 1 to
        /// Player.MAX_LEVEL, in level order.
        /// </summary>
        private static GuideData LoadGuideData()
        {
            GuideData data = ScriptableObject.CreateInstance<GuideData>();
            List<LevelGuide> guides = new List<LevelGuide>();
            string[] images = new string[Player.MAX_LEVEL];
            for (int level = 1; level <= Player.MAX_LEVEL; level++)
            {
                LevelGuide guide = new LevelGuide();
                // For example, level 7 reads Levels/level_07.txt under
                // Application.streamingAssetsPath.
                string file = Path.Combine(Application.streamingAssetsPath, "Levels/level_" + level.ToString("D2") + ".txt");
                // A level without a file still gets a LevelGuide with the counts a new LevelGuide
                // holds, so _guides and _imagesPaths keep the same length and indexing.
                if (File.Exists(file))
                {
                    // Only start_condition is used; JsonConvert throws on text it can't parse, and
                    // nothing here catches it, so the exception leaves AddExtras.
                    LDStartCondition start = JsonConvert.DeserializeObject<LDLevel>(File.ReadAllText(file)).start_condition;
                    Kit.Set(guide, "_foodCount", start.food);
                    Kit.Set(guide, "_woodCount", start.wood);
                    Kit.Set(guide, "_stoneCount", start.stone);
                    Kit.Set(guide, "_colbCount", start.gem);
                }
                guides.Add(guide);
                // images is zero-based, so level 7 goes to index 6 as Guides/guide_07.
                images[level - 1] = "Guides/guide_" + level.ToString("D2");
            }
            Kit.Set(data, "_guides", guides);
            Kit.Set(data, "_imagesPaths", images);
            return data;
        }

        /// <summary>
        /// Makes a Unity UI button on an Image. Without a sprite argument it loads the sprite whose
        /// resource path equals the node name, so the OK button loads the resource OK. A null
        /// onClick leaves the button without a listener.
        /// </summary>
        private static Button UiButton(GameObject parent, string name, UnityAction onClick, Sprite sprite = null)
        {
            Image image = Kit.Node<Image>(parent, name);
            image.sprite = sprite ?? Resources.Load<Sprite>(name);
            Button button = image.gameObject.AddComponent<Button>();
            if (onClick != null)
            {
                button.onClick.AddListener(onClick);
            }
            return button;
        }
    }
}
