/*
 * Builds the level screen's object tree in code, in this order: camera and limit markers,
 * background, GUI with its HUD, dialogs and windows, then the manager objects, the environment and
 * the level objects. Objects are made with Kit.Node, which takes a parent (null for a root) and a
 * name. These names form the paths that Commands.Find resolves, such as 'GUI/HUD/TimerPanel' or
 * 'Managers/InfoPanels/Panels/InfoPanel2'. Components get their references either by direct
 * assignment of public members or by Kit.Set with a field name as a string. Kit.Button wires
 * clicks to a handler named as a string or to a delegate. Prefabs supplies the templates the
 * managers receive, such as enemies, effects and path points.
 */
using System;
using System.Collections.Generic;
using TimeManagerEngine;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using VelvoTec.Mission;

namespace Host
{
    // The level screen (Game_temp): the GUI first, so that its panels listen before the level file loads; then the managers and the map.
    public static class GameScene
    {
        public static void Build()
        {
            Kit.Node<Camera>(null, "Main Camera").gameObject.AddComponent<tk2dCamera>();
            // The side markers sit at x -560 and 560, 1120 units apart, and the upper marker sits
            // at y 300.
            Kit.Node(null, "UpperLimitMarker").transform.localPosition = new Vector3(0, 300, 0);
            Kit.Node(null, "LeftLimitMarker").transform.localPosition = new Vector3(-560, 0, 0);
            Kit.Node(null, "RightLimitMarker").transform.localPosition = new Vector3(560, 0, 0);

            BackgroundManager background = Kit.Node<BackgroundManager>(null, "Background");
            background.backAtlas = Kit.Node<tk2dSpriteCollectionData>(background.gameObject, "BackAtlas");
            background.backSprite = Kit.Sprite(background.gameObject, "Back", "");

            // BuildGui assigns gui.windowManager only at its end, so BuildWindows must come after
            // it. PauseWindows.Add then receives a manager that already holds its windows.
            GameGUIManager gui = BuildGui();
            BuildWindows(gui.windowManager);
            PauseWindows.Add(gui.windowManager);

            GameObject managers = Kit.Node(null, "Managers");
            Kit.Node<LevelDataManager>(managers, "LevelDataManager");
            Kit.Node<HexGrid>(managers, "HexGrid");
            Kit.Node<TaskManager>(managers, "TaskManager");
            Kit.Node<PathGraph>(managers, "PathGraph");
            Kit.Node<ObjectsDataManager>(managers, "ObjectsDataManager");
            // The enemy and effect managers, like the path highlighter and the actions queue
            // below, get their templates from Prefabs as they are created.
            Kit.Node<EnemyManager>(managers, "EnemyManager").prefabs = Prefabs.Enemies();
            Kit.Node<BoostsManager>(managers, "BoostsManager");
            Kit.Node<GameLogicManager>(managers, "GameLogicManager");
            Kit.Node<EffectManager>(managers, "EffectManager").prefabs = Prefabs.Effects();
            Kit.Node<ScheduleHelper>(managers, "ScheduleHelper");
            BuildTutorials(Kit.Node<TutorialsManager>(managers, "TutorialsManager"));
            Kit.Node<PathesUtility>(managers, "PathesUtility");
            Kit.Node<PathesHighlighter>(managers, "PathesHighlighter").prefab_PathPoint = Prefabs.Sprite("path_point");
            ActionsQueueManager actions = Kit.Node<ActionsQueueManager>(managers, "ActionsQueueManager");
            actions.prefab_checkmark = Prefabs.Sprite("checkmark");
            actions.prefab_circle = Prefabs.Sprite("circle");
            UnitsDefaultSpeed speed = Kit.Node<UnitsDefaultSpeed>(managers, "UnitsDefaultSpeed");
            // Only the worker unit gets an entry here, with speed 1.
            speed.SpeedData.SpeedStructure.Add(new UnitSpeedStructure { UnitId = ResourceType.Res_Worker, UnitSpeed = 1f });
            // The action, info and achievement panels are placed under Managers, not under GUI, so
            // their paths start with 'Managers/'.
            BuildActionPanels(managers);
            BuildInfoPanels(managers);
            BuildAchievementPanel(managers);

            Kit.Node<EnvironmentManager>(null, "Environment").prefabs = Prefabs.Environment();
            Kit.Node<ObjectsManager>(null, "Objects").prefabs = Prefabs.LevelObjects();

            // The waterlily animation is made as a root object and passed through Prefabs.Asset.
            // The result is then set on AnimationsLibsManager's 'waterlilySpriteAnimation' field.
            Kit.Set(Kit.Node<AnimationsLibsManager>(null, "AnimationsLibsManager"), "waterlilySpriteAnimation", Prefabs.Asset(Kit.Node<tk2dSpriteAnimation>(null, "WaterlilyAnimation")));
        }

        /// <summary>
        /// Builds the start, start-message and finish windows with Kit.Window against the given
        /// window manager. Each OK button is wired by method name to its own window's handler and
        /// labelled with the 'btn_ok' text key.
        /// </summary>
        public static void BuildWindows(wqWindowManager windows)
        {
            tk2dSpriteCollectionData pictures = Kit.Node<tk2dSpriteCollectionData>(windows.gameObject, "StartPicturesAtlas");
            StartPanel start = Kit.Window<StartPanel>(windows, "StartPanel");
            start.textTitle = Kit.Text(start.gameObject, "Title");
            start.startLevelTextUI = Kit.Node<Text>(start.gameObject, "LevelText");
            start.startPicturesAtlas = pictures;
            start.startPictureSprite = Kit.Sprite(start.gameObject, "Picture", "");
            start.Land = Kit.Text(start.gameObject, "Land");
            start.tasks = new tk2dTextMesh[TaskManager.MAX_TASKS];
            // Makes one task line for each of TaskManager.MAX_TASKS, named Task1, Task2 and so on,
            // each holding a 'Text' child. The containers are created with false.
            for (int i = 0; i < start.tasks.Length; i++)
            {
                start.tasks[i] = Kit.Text(Kit.Node(start.gameObject, "Task" + (i + 1), false), "Text");
            }
            Kit.Label(Kit.Button(start.gameObject, "OK", start, "OnButtonOk_Click").gameObject, "Label", "btn_ok");

            StartMessage message = Kit.Window<StartMessage>(windows, "StartMessage");
            Kit.Label(message.gameObject, "Text", "game_txt_start_message");
            Kit.Label(Kit.Button(message.gameObject, "OK", message, "OnButtonOk_Click").gameObject, "Label", "btn_ok");

            BuildFinishPanel(windows);
        }

        static void BuildFinishPanel(wqWindowManager windows)
        {
            FinishPanel finish = Kit.Window<FinishPanel>(windows, "FinishPanel");
            finish.textTitle = Kit.Label(finish.gameObject, "Title", "finish_txt_title").gameObject;
            finish.textTitleLose = Kit.Label(finish.gameObject, "TitleLose", "finish_txt_title_lose").gameObject;
            // The finish panel gets one star object for each of Player.MAX_STARS, named Star1
            // upward, each given the 'star' sprite and created with false.
            finish.stars = new GameObject[Player.MAX_STARS];
            for (int i = 0; i < finish.stars.Length; i++)
            {
                finish.stars[i] = Kit.Sprite(finish.gameObject, "Star" + (i + 1), "star", false).gameObject;
            }
            finish.trophiesGroup = Kit.Node(finish.gameObject, "Trophies");
            tk2dSpriteCollectionData trophiesAtlas = Kit.Node<tk2dSpriteCollectionData>(finish.trophiesGroup, "TrophiesAtlas");
            // Makes three trophy slots, 160 units apart and centred on zero: i = 0, 1, 2 gives x =
            // -160, 0, 160. All three share one TrophiesAtlas.
            finish.trophies = new AchievementElement[3];
            for (int i = 0; i < finish.trophies.Length; i++)
            {
                AchievementElement trophy = Kit.Node<AchievementElement>(finish.trophiesGroup, "Trophy" + (i + 1));
                trophy.transform.localPosition = new Vector3(160 * (i - 1), 0, 0);
                trophy.trophieAtlas = trophiesAtlas;
                trophy.trophieSprite = trophy.gameObject.AddComponent<tk2dSprite>();
                finish.trophies[i] = trophy;
            }
            // The Continue button's object is stored on the panel, while Restart is only wired to
            // its handler.
            finish.buttonContinue = Kit.Button(finish.gameObject, "Continue", finish, "OnButtonContinue_Click").gameObject;
            Kit.Label(finish.buttonContinue, "Label", "finish_btn_continue");
            Kit.Label(Kit.Button(finish.gameObject, "Restart", finish, "OnButtonRestart_Click").gameObject, "Label", "finish_btn_restart");
        }

        /// <summary>
        /// Builds the GUI root. A HUD holds the resource, task, timer, boost and bottom panels and
        /// the left buttons; after it come the dialogs, the mission panel, the window manager, a UI
        /// blocker and a shadow sprite. Each HUD panel gets its own Animation, which is stored on
        /// GameGUIManager under a named field.
        /// </summary>
        static GameGUIManager BuildGui()
        {
            GameGUIManager gui = Kit.Node<GameGUIManager>(null, "GUI");
            GameObject root = gui.gameObject;
            gui.graphicRaycaster = root.AddComponent<GraphicRaycaster>();

            GameObject hud = Kit.Node(root, "HUD");
            // HideUI receives the HUD object through its '_ui' field.
            Kit.Set(root.AddComponent<HideUI>(), "_ui", hud);

            ResourcesHavePanel resources = Kit.Node<ResourcesHavePanel>(hud, "ResourcesPanel");
            resources.valueFood = Kit.Text(resources.gameObject, "Food");
            resources.valueWood = Kit.Text(resources.gameObject, "Wood");
            resources.valueStone = Kit.Text(resources.gameObject, "Stone");
            resources.valueGem = Kit.Text(resources.gameObject, "Gem");
            Animation resourcesAnim = resources.gameObject.AddComponent<Animation>();
            Kit.Set(gui, "resourcesPanelAnim", resourcesAnim);

            TasksPanel tasks = Kit.Node<TasksPanel>(hud, "TasksPanel");
            tasks.taskIconsAtlas = Kit.Node<tk2dSpriteCollectionData>(tasks.gameObject, "TaskIconsAtlas");
            // The four arrays all have MAX_TASKS entries and share the index i, so task i's text,
            // icon and end effect line up with one another.
            tasks.tasks = new tk2dTextMesh[TaskManager.MAX_TASKS];
            tasks.tasksTexts = new Text[tasks.tasks.Length];
            tasks.tasksIcons = new tk2dBaseSprite[tasks.tasks.Length];
            tasks.tasksEndEffect = new ParticleSystem[tasks.tasks.Length];
            for (int i = 0; i < tasks.tasks.Length; i++)
            {
                GameObject task = Kit.Node(tasks.gameObject, "Task" + (i + 1));
                tasks.tasksIcons[i] = Kit.Sprite(task, "Icon", "task_icon");
                tasks.tasks[i] = Kit.Text(task, "Text");
                tasks.tasksEndEffect[i] = Kit.Node<ParticleSystem>(task, "Effect", false);
            }
            Kit.Set(gui, "levelPanelAnim", tasks.gameObject.AddComponent<Animation>());

            TimerPanel timer = Kit.Node<TimerPanel>(hud, "TimerPanel");
            timer.levelNumber = Kit.Text(timer.gameObject, "LevelNumber");
            timer.timeProgressFiller = Kit.Node(timer.gameObject, "Progress");
            timer.TimeProgresFill = Kit.Node<tk2dFilledSprite>(timer.timeProgressFiller, "Fill");
            timer.TimeProgresFill.SetSprite("timer_fill");
            // Creates Star1 to StarN with N = Player.MAX_STARS, and gives each star an Animation
            // at the same index in starsAnims.
            timer.stars = new GameObject[Player.MAX_STARS];
            timer.starsAnims = new Animation[Player.MAX_STARS];
            for (int i = 0; i < timer.stars.Length; i++)
            {
                timer.stars[i] = Kit.Sprite(timer.gameObject, "Star" + (i + 1), "star").gameObject;
                timer.starsAnims[i] = timer.stars[i].AddComponent<Animation>();
            }
            timer.hideEffect = Kit.Node<ParticleSystem>(timer.gameObject, "HideEffect", false);
            Kit.Set(gui, "timerPanelAnim", timer.gameObject.AddComponent<Animation>());

            BoostsPanel boosts = Kit.Node<BoostsPanel>(hud, "BoostsPanel", false);
            List<UIBoostItem> boostItems = new List<UIBoostItem>();
            // Makes one boost button per BoostsManager.BoostType value, in enum order, so each
            // enum value adds a button named after it.
            foreach (BoostsManager.BoostType type in Enum.GetValues(typeof(BoostsManager.BoostType)))
            {
                boostItems.Add(BoostItem(boosts.gameObject, type));
            }
            Kit.Set(boosts, "boostItems", boostItems);
            Kit.Set(gui, "boostsPanelAnim", boosts.gameObject.AddComponent<Animation>());

            GameObject bottom = Kit.Node(hud, "BottomPanel");
            Animation bottomAnim = bottom.AddComponent<Animation>();
            Kit.Set(gui, "bottomPanelAnim", bottomAnim);
            AnimatorEvents events = bottom.AddComponent<AnimatorEvents>();
            foreach (string field in new[] { "m_OnStartOpen", "m_OnEndOpen", "m_OnStartClose", "m_OnEndClose" })
            {
                Kit.Set(events, field, new UnityEvent());
            }
            // The hide button's DDAnimator gets the resources panel animation as hidePanel and the
            // bottom panel animation as bottomPanel. A click on the button calls
            // OpenOrClosePanels.
            tk2dUIItem hideButton = Kit.Button(bottom, "HidePanelsButton", null);
            DDAnimator hider = hideButton.gameObject.AddComponent<DDAnimator>();
            hider.hidePanel = resourcesAnim;
            hider.bottomPanel = bottomAnim;
            hider.buttonAnimation = hideButton.gameObject.AddComponent<Animator>();
            hideButton.OnClick += hider.OpenOrClosePanels;

            GameObject left = Kit.Node(hud, "LeftButtonsPanel");
            Kit.Set(gui, "leftButtonsPanelAnim", left.AddComponent<Animation>());
            // PauseButton is wired to a delegate, while TutorialButton names a GameGUIManager
            // method as a string.
            Kit.Button(left, "PauseButton", gui.OpenPausePanel);
            tk2dUIItem tutorialButton = Kit.Button(left, "TutorialButton", gui, "OnChangeTutorialEnabledButton_clicked");
            Kit.Set(gui, "changeTutorialEnabledButton", tutorialButton.gameObject);
            Kit.Set(gui, "changeTutorialEnabledLabel", Kit.Text(tutorialButton.gameObject, "Label"));

            BuildDialogs(root);
            DDMissionImplamentation mission = Kit.Node<DDMissionImplamentation>(root, "Mission");
            mission.panel = Kit.Sprite(mission.gameObject, "MissionPanel", "mission_panel", false).gameObject;

            gui.windowManager = Kit.Node<wqWindowManager>(root, "Windows");
            Kit.Set(gui, "uiBlocker", Kit.Node(root, "UIBlocker", false));
            Kit.Set(gui, "shadowScene", Kit.Sprite(root, "Shadow", "shadow", false));
            return gui;
        }

        /// <summary>
        /// Makes one dialog panel per DialogPanel.Characters value, named with only the first
        /// letter upper-case: a value written ABC gives the node 'Abc' and the portrait sprite
        /// 'portrait_abc'.
        /// </summary>
        static void BuildDialogs(GameObject root)
        {
            DialogManager dialogs = Kit.Node<DialogManager>(root, "Dialogs");
            Array characters = Enum.GetValues(typeof(DialogPanel.Characters));
            DialogPanel[] panels = new DialogPanel[characters.Length];
            foreach (DialogPanel.Characters character in characters)
            {
                string name = character.ToString().Substring(0, 1) + character.ToString().Substring(1).ToLower();
                DialogPanel panel = Kit.Node<DialogPanel>(dialogs.gameObject, name, false);
                panel.CharacterType = character;
                Kit.Sprite(panel.gameObject, "Portrait", "portrait_" + name.ToLower());
                Kit.Set(panel, "dialogText", Kit.Text(panel.gameObject, "Text"));
                Kit.Label(Kit.Button(panel.gameObject, "OK", panel, "OnBtnOkClick").gameObject, "Label", "btn_ok");
                // Each panel is stored at its character's integer value, so the enum values must
                // run from 0 to count-1 with no gaps, or this index goes out of range.
                panels[(int)character] = panel;
            }
            Kit.Set(dialogs, "_panels", panels);
        }

        /// <summary>
        /// Builds the action panel manager with three no-way panels and three no-resources panels.
        /// Panel i shows i+1 icon and value pairs: NoResourcesPanel1 has Icon1 and Value1, and
        /// NoResourcesPanel3 has Icon1 to Icon3 and Value1 to Value3. All of them use one
        /// IconsAtlas.
        /// </summary>
        static void BuildActionPanels(GameObject managers)
        {
            ActionPanelsManager panels = Kit.Node<ActionPanelsManager>(managers, "ActionPanels");
            tk2dSpriteCollectionData icons = Kit.Node<tk2dSpriteCollectionData>(panels.gameObject, "IconsAtlas");
            panels.panelsContainer = Kit.Node(panels.gameObject, "Panels");
            panels.noWayPanel = Kit.Sprite(panels.panelsContainer, "NoWayPanel", "panel_no_way", false).gameObject;
            panels.noWellPanel = Kit.Sprite(panels.panelsContainer, "NoWellPanel", "panel_no_well", false).gameObject;
            panels.noRaptorStationPanel = Kit.Sprite(panels.panelsContainer, "NoRaptorStationPanel", "panel_no_station", false).gameObject;
            panels.noResourcesPanels = new NoResourcesPanel[3];
            for (int i = 0; i < panels.noResourcesPanels.Length; i++)
            {
                NoResourcesPanel panel = Kit.Node<NoResourcesPanel>(panels.panelsContainer, "NoResourcesPanel" + (i + 1), false);
                panel.icon = new GameIconView[i + 1];
                panel.textValue = new tk2dTextMesh[i + 1];
                for (int j = 0; j <= i; j++)
                {
                    panel.icon[j] = Icon(panel.gameObject, "Icon" + (j + 1), icons);
                    panel.textValue[j] = Kit.Text(panel.gameObject, "Value" + (j + 1));
                }
                panels.noResourcesPanels[i] = panel;
            }

            // WorkPanel is built as a root object and passed through Prefabs.Asset. The result is
            // what ActionPanelsManager gets as workPanel.
            WorkPanel work = Kit.Node<WorkPanel>(null, "WorkPanel");
            Kit.Set(work, "timerLabel", Kit.Text(work.gameObject, "Timer"));
            panels.workPanel = Prefabs.Asset(work.gameObject);
        }

        /// <summary>
        /// InfoPanel k, for k from 1 to 3, has k need pairs under NeedGroup and exactly one give
        /// pair under GiveGroup. Each panel gets white as enoughColor and red as notEnoughColor.
        /// </summary>
        static void BuildInfoPanels(GameObject managers)
        {
            InfoPanelManager info = Kit.Node<InfoPanelManager>(managers, "InfoPanels");
            tk2dSpriteCollectionData icons = Kit.Node<tk2dSpriteCollectionData>(info.gameObject, "IconsAtlas");
            info.panelsContainer = Kit.Node(info.gameObject, "Panels").transform;
            info.panels = new InfoPanel[3];
            for (int i = 0; i < info.panels.Length; i++)
            {
                InfoPanel panel = Kit.Node<InfoPanel>(info.panelsContainer.gameObject, "InfoPanel" + (i + 1), false);
                panel.textTitle = Kit.Text(panel.gameObject, "Title");
                panel.textNeed = Kit.Text(panel.gameObject, "Need");
                panel.textGive = Kit.Text(panel.gameObject, "Give");
                panel.needGroup = Kit.Node(panel.gameObject, "NeedGroup");
                panel.needIcons = new GameIconView[i + 1];
                panel.needValues = new tk2dTextMesh[i + 1];
                for (int j = 0; j <= i; j++)
                {
                    panel.needIcons[j] = Icon(panel.needGroup, "Icon" + (j + 1), icons);
                    panel.needValues[j] = Kit.Text(panel.needGroup, "Value" + (j + 1));
                }
                panel.giveGroup = Kit.Node(panel.gameObject, "GiveGroup");
                panel.giveIcons = Icon(panel.giveGroup, "Icon", icons);
                panel.giveValues = Kit.Text(panel.giveGroup, "Value");
                panel.enoughColor = Color.white;
                panel.notEnoughColor = Color.red;
                info.panels[i] = panel;
            }
        }

        /// <summary>
        /// The achievement pop-up gets its own Animation and one trophy element. The description's
        /// title and body texts sit inside its Panel sprite, not directly under Description.
        /// </summary>
        static void BuildAchievementPanel(GameObject managers)
        {
            AchievementManager achievements = Kit.Node<AchievementManager>(managers, "AchievementManager");
            achievements.panel = Kit.Node<GameAchievementPanel>(achievements.gameObject, "AchievementPanel");
            achievements.panel.anim = achievements.panel.gameObject.AddComponent<Animation>();
            AchievementElement trophy = Kit.Node<AchievementElement>(achievements.panel.gameObject, "Trophy");
            trophy.trophieAtlas = Kit.Node<tk2dSpriteCollectionData>(achievements.panel.gameObject, "TrophiesAtlas");
            trophy.trophieSprite = trophy.gameObject.AddComponent<tk2dSprite>();
            achievements.panel.trophieIcon = trophy;

            AchievementDescription description = Kit.Node<AchievementDescription>(achievements.gameObject, "Description");
            description.panel = Kit.Sprite(description.gameObject, "Panel", "achievement_description_back", false).gameObject;
            description.titleLabel = Kit.Text(description.panel, "Title");
            description.bodyLabel = Kit.Text(description.panel, "Body");
        }

        /// <summary>
        /// Three tutorial implementations hang under one root 'Tutorials' object that carries
        /// DDTutorialEventManager. Only the first, Tutorial12, gets an AddResouces component on its
        /// hint, with food set to 10.
        /// </summary>
        static void BuildTutorials(TutorialsManager tutorials)
        {
            GameObject root = Kit.Node<DDTutorialEventManager>(null, "Tutorials").gameObject;
            tutorials.implementations = new TutorialImplementation[]
            {
                Tutorial<DDTutorialImplementation12>(root, "Tutorial12"),
                Tutorial<DDTutorialImplementation21>(root, "Tutorial21"),
                Tutorial<DDTutorialImplementation34>(root, "Tutorial34")
            };
            AddResouces reward = tutorials.implementations[0].hint.AddComponent<AddResouces>();
            reward.food = 10;
        }

        /// <summary>
        /// Builds a hint with a text key made from the lower-cased name ('Tutorial21' gives
        /// 'tutorial_txt_tutorial21'), an arrow sprite, and a UI Button that hides the hint when
        /// clicked.
        /// </summary>
        static T Tutorial<T>(GameObject root, string name) where T : TutorialImplementation
        {
            T tutorial = Kit.Node<T>(root, name);
            tutorial.hint = Kit.Node(tutorial.gameObject, "Hint", false);
            Kit.Label(tutorial.hint, "Text", "tutorial_txt_" + name.ToLower()).gameObject.AddComponent<DDChangeStartTextColor>();
            tutorial.hint.AddComponent<DDTutorialArrowEnable>().arrow = Kit.Sprite(tutorial.hint, "Arrow", "tutorial_arrow").gameObject;
            Button ok = Kit.Node<Button>(tutorial.hint, "OK");
            // The listener reads tutorial.hint at click time, not at the time it is added.
            ok.onClick.AddListener(() => tutorial.hint.SetActive(false));
            ok.gameObject.AddComponent<DDComixButton>();
            Kit.Label(ok.gameObject, "Label", "btn_ok");
            return tutorial;
        }

        /// <summary>
        /// The button is named after the enum value, and the sprite names come from its lower-cased
        /// form: a value Abc gives 'boost_abc', 'boost_abc_back', 'boost_abc_fill' and
        /// 'boost_abc_active'.
        /// </summary>
        static UIBoostItem BoostItem(GameObject panel, BoostsManager.BoostType type)
        {
            string name = "boost_" + type.ToString().ToLower();
            tk2dUIItem button = Kit.Button(panel, type.ToString(), null, name);
            UIBoostItem item = button.gameObject.AddComponent<UIBoostItem>();
            // A click on the tk2d button calls the item's 'OnClick' method by name through
            // Kit.Call.
            button.OnClick += () => Kit.Call(item, "OnClick");
            item.boostType = type;
            item.sprite_background = Kit.Sprite(item.gameObject, "Background", name + "_back");
            item.sprite_foreground = Kit.Node<tk2dFilledSprite>(item.gameObject, "Foreground");
            item.sprite_foreground.SetSprite(name + "_fill");
            item.sprite_active = Kit.Sprite(item.gameObject, "Active", name + "_active", false);
            item.workTimeProgressBar = Kit.Node<tk2dUIProgressBar>(item.gameObject, "WorkTime", false);
            item.sprite_coolDownLine = Kit.Sprite(item.gameObject, "CoolDownLine", "boost_cooldown_line", false);
            return item;
        }

        /// <summary>
        /// Takes iconSprite from the tk2dSprite on the icon's own object, sets the shared atlas,
        /// and adds a MeshRenderer.
        /// </summary>
        static GameIconView Icon(GameObject parent, string name, tk2dSpriteCollectionData atlas)
        {
            GameIconView icon = Kit.Node<GameIconView>(parent, name);
            icon.iconSprite = icon.GetComponent<tk2dSprite>();
            icon.iconsAtlas = atlas;
            icon.gameObject.AddComponent<MeshRenderer>();
            return icon;
        }
    }
}
