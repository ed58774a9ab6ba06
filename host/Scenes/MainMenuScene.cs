/*
 * Builds the main menu scene in code: a camera, then a MainMenuManager object that is the root for
 * the background, logo, texts, bottom button bar and a window manager. Build connects buttons to
 * the manager by handler name and hands the manager the nodes it shows and hides through named
 * fields. It then has BuildProfileWindows and the shared MenuWindows builders fill the window
 * manager with panels. The window manager must sit under the menu root before
 * MenuWindows.AddExtras runs, because that builder picks main-menu handler names from the root it
 * finds.
 */
using System.Collections.Generic;
using DDay.Localization;
using TimeManagerEngine;
using UnityEngine;

namespace Host
{
    public static class MainMenuScene
    {
        public static void Build()
        {
            // The camera sits outside the menu root, and nothing below keeps a reference to it.
            Kit.Node<Camera>(null, "Main Camera");
            // Every later node hangs off this manager's GameObject, so the whole menu is one
            // hierarchy whose top carries MainMenuManager; AddExtras depends on that.
            MainMenuManager menu = Kit.Node<MainMenuManager>(null, "MainMenu");
            GameObject root = menu.gameObject;

            MainScreenBackGround background = Kit.Node<MainScreenBackGround>(root, "Background");
            background.BG_16_9 = Kit.Sprite(background.gameObject, "BG_16_9", "main_menu_back_16_9").gameObject;
            background.BG_4_3 = Kit.Sprite(background.gameObject, "BG_4_3", "main_menu_back_4_3", false).gameObject;
            BackgraundOnWideScreen frame = Kit.Node<BackgraundOnWideScreen>(root, "Frame");
            // The frame's three backdrops are given by field name as a string, so the compiler
            // can't check these names against BackgraundOnWideScreen; renaming a field there needs
            // the same rename here.
            Kit.Set(frame, "_backgraund_4_3", Kit.Sprite(frame.gameObject, "Frame_4_3").gameObject);
            Kit.Set(frame, "_backgraund_16_9", Kit.Sprite(frame.gameObject, "Frame_16_9").gameObject);
            Kit.Set(frame, "_backgraund_wide", Kit.Sprite(frame.gameObject, "Frame_wide").gameObject);

            GameObject logo = Kit.Node(root, "Logo");
            logo.AddComponent<RectTransform>();
            logo.AddComponent<LogoPosition>();
            LogoLoader logoLoader = logo.AddComponent<LogoLoader>();
            logoLoader.logoRender = logo.AddComponent<MeshRenderer>();
            DDLogoLocalization logoLocalization = Kit.Node<DDLogoLocalization>(root, "EditionLogo");
            logoLocalization.meshRenderer = logoLocalization.gameObject.AddComponent<MeshRenderer>();

            GameObject gameName = Kit.Label(root, "GameName", "title_txt_game_name").gameObject;
            WelcomeLabel welcome = Kit.Node<WelcomeLabel>(root, "WelcomeLabel");
            welcome.label = welcome.gameObject.AddComponent<tk2dTextMesh>();
            CopyrightText copyright = Kit.Node<CopyrightText>(root, "Copyright");
            copyright.copyrightText = copyright.gameObject.AddComponent<tk2dTextMesh>();

            GameObject bottomPanel = Kit.Node(root, "BottomPanel");
            // The same string-name rule holds for every Kit.Set call below, including this
            // Animation handed to the manager.
            Kit.Set(menu, "bottomPanelAnim", bottomPanel.AddComponent<Animation>());
            // Kit.Button names the handler on menu by string, so the compiler won't catch a
            // renamed MainMenuManager method.
            Kit.Button(bottomPanel, "PlayButton", menu, "MoveToMap");
            GameObject profiles = Kit.Button(bottomPanel, "ProfilesButton", menu, "OpenPlayerPanel").gameObject;
            GameObject exit = Kit.Button(bottomPanel, "ExitButton", menu, "OnButtonQuit_Click").gameObject;
            GameObject credits = Kit.Button(bottomPanel, "CreditsButton", menu, "OnButtonCredits_Clicked").gameObject;
            // The credits button is built and handed to the manager but starts hidden; credits are
            // still reachable from the settings and extras panels, which route to CreditsPanel.
            credits.SetActive(false);
            GameObject trophies = Kit.Button(bottomPanel, "TrophyButton", menu, "OpenAchievementsPanel").gameObject;
            Kit.Button(bottomPanel, "SettingsButton", menu, "OpenSettingsPanel");
            // The lambda reads menu.windowManager at click time, not now, so it sees the manager
            // assigned a few lines below; ExtrasPanel itself is added later by
            // MenuWindows.AddExtras.
            Kit.Button(bottomPanel, "ExtrasButton", () => menu.windowManager.ShowWnd("ExtrasPanel", true, false, true));

            Kit.Set(menu, "shadowScene", Kit.Sprite(root, "Shadow", "shadow", false));
            Kit.Set(menu, "exitButton", exit);
            Kit.Set(menu, "trophyButton", trophies);
            Kit.Set(menu, "welcomeLabel", welcome.gameObject);
            Kit.Set(menu, "profilesButton", profiles);
            Kit.Set(menu, "gameNameText", gameName);
            Kit.Set(menu, "creditsButton", credits);

            // The window manager must live under the menu root, because AddExtras finds
            // MainMenuManager through transform.root.
            wqWindowManager windows = Kit.Node<wqWindowManager>(root, "Windows");
            menu.windowManager = windows;
            // MapScene and PauseWindows use the same pairing: a wqSingleWindowManager on the
            // windows node that points back at that manager.
            windows.gameObject.AddComponent<wqSingleWindowManager>().wndManager = windows;
            // Panels are registered in this order: profile windows, settings with credits,
            // achievements, then extras with art, music and guides.
            BuildProfileWindows(windows);
            MenuWindows.AddSettings(windows);
            MenuWindows.AddAchievements(windows);
            MenuWindows.AddExtras(windows);
            // The credits event resolves CreditsPanel by name only when it fires; AddSettings
            // created that panel just above.
            menu.m_ShowCreditsEvent = Kit.Event(() => windows.ChangeWndTo("CreditsPanel"));
        }

        /// <summary>
        /// Builds the player list, the new-player form, and the confirm and message dialogs, all
        /// registered with the given window manager.
        /// </summary>
        public static void BuildProfileWindows(wqWindowManager windows)
        {
            PlayersPanel players = Kit.Window<PlayersPanel>(windows, "PlayersPanel");
            Kit.Label(players.gameObject, "Title", "profiles_txt_header");
            // playersElements and elementsBorders are parallel lists: entry k of each belongs to
            // the same row, Player(k+1).
            players.playersElements = new List<tk2dTextMesh>();
            players.elementsBorders = new List<GameObject>();
            // One row per player id, from 1 through Player.MAX_IDS inclusive; a MAX_IDS of 3 would
            // give Player1, Player2 and Player3.
            for (int i = 1; i <= Player.MAX_IDS; i++)
            {
                tk2dTextMesh element = Kit.Text(players.gameObject, "Player" + i);
                // item is declared inside the loop, so each click closure captures its own row's
                // item, and OnPlayerElement_Clicked receives the row that was clicked.
                tk2dUIItem item = element.gameObject.AddComponent<tk2dUIItem>();
                item.OnClick += () => players.OnPlayerElement_Clicked(item);
                players.playersElements.Add(element);
                // The selection border is a child of its row's text, so it moves and deactivates
                // with that row.
                players.elementsBorders.Add(Kit.Sprite(element.gameObject, "Selected", "profile_selected").gameObject);
            }
            // Create and Delete are sprite buttons stored on the panel by field name, whereas OK
            // only needs its handler.
            Kit.Set(players, "buttonNew", Kit.SpriteButton(players.gameObject, "Create", players, "OnButtonCreate_Clicked"));
            Kit.Set(players, "buttonDelete", Kit.SpriteButton(players.gameObject, "Delete", players, "OnButtonDelete_Clicked"));
            Kit.Button(players.gameObject, "OK", players, "OnButtonOk_Clicked");

            NewPlayerPanel newPlayer = Kit.Window<NewPlayerPanel>(windows, "NewPlayerPanel");
            Kit.Label(newPlayer.gameObject, "Title", "profiles_txt_header_new_player");
            Kit.Set(newPlayer, "nameInput", Kit.Node<tk2dUITextInput>(newPlayer.gameObject, "NameInput"));
            Kit.Button(newPlayer.gameObject, "OK", newPlayer, "OnButtonOk_Clicked");
            Kit.Set(newPlayer, "cancelButton", Kit.SpriteButton(newPlayer.gameObject, "Cancel", newPlayer, "OnButtonCancel_Clicked"));

            ConfirmPanel confirm = Kit.Window<ConfirmPanel>(windows, "ConfirmPanel");
            // The confirm and message dialogs get plain text nodes for title and body, with no
            // localization key, unlike the labels above.
            Kit.Set(confirm, "textTitle", Kit.Text(confirm.gameObject, "Title"));
            Kit.Set(confirm, "textBody", Kit.Text(confirm.gameObject, "Body"));
            Kit.Button(confirm.gameObject, "Yes", confirm, "OnButtonClick_Yes");
            Kit.Button(confirm.gameObject, "No", confirm, "OnButtonClick_No");

            MessagePanel message = Kit.Window<MessagePanel>(windows, "MessagePanel");
            Kit.Set(message, "textTitle", Kit.Text(message.gameObject, "Title"));
            Kit.Set(message, "textBody", Kit.Text(message.gameObject, "Body"));
            Kit.Button(message.gameObject, "OK", message, "OnButtonClick_Ok");
        }
    }
}
