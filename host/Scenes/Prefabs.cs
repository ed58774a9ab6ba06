/*
 * Builds the level's object, enemy, effect and environment templates in code and turns each into a
 * prefab asset through Engine.MakePrefab. MapObject gives every map object the same base: a sprite
 * from the shared objects atlas, a renderer, a collider, a UI item, a layer-order controller and a
 * row of work points. Callers then add type-specific children and call Asset last. Units get a
 * Model child that carries their Animator, and workers also get animation events.
 */
using System.Collections.Generic;
using TimeManagerEngine;
using UnityEngine;

namespace Host
{
    // The level's prefabs, as Unity loads them: assets that never awake; Object.Instantiate gives live copies.
    public static class Prefabs
    {
        public static List<GameObject> LevelObjects()
        {
            // One ObjectsAtlas asset is shared by every map object built here, including those
            // from SpecialObjects and EnemyObjects.
            tk2dSpriteCollectionData atlas = Asset(Kit.Node<tk2dSpriteCollectionData>(null, "ObjectsAtlas"));
            List<GameObject> prefabs = new List<GameObject>();

            // The last MapObject argument is the work-point count; the hall gets two.
            Hall hall = MapObject<Hall>(ObjectType.Obj_Hall, "hall", atlas, 2);
            Kit.Sprite(hall.gameObject, "Flag", "hall_flag").gameObject.AddComponent<MeshCollider>().gameObject.AddComponent<DDMeshOff>();
            hall.infoPanel = Kit.Sprite(hall.gameObject, "InfoPanel", "hall_info_panel", false).gameObject;
            Kit.Label(hall.infoPanel, "Title", "game_hnt_market");
            prefabs.Add(Asset(hall.gameObject));

            House house = MapObject<House>(ObjectType.Obj_House01, "house01", atlas, 1);
            house.workerType = ResourceType.Res_Worker;
            house.workers.Add(Worker(house.gameObject, "Worker1"));
            UpgradeIcon(house);
            prefabs.Add(Asset(house.gameObject));

            // Resource piles are plain obstacles whose sprite is the lowercased enum name, so
            // Res_Wood uses res_wood.
            foreach (ObjectType type in new[] { ObjectType.Res_Food, ObjectType.Res_Wood, ObjectType.Res_Stone, ObjectType.Res_Gem })
            {
                prefabs.Add(Asset(MapObject<Obstacle>(type, type.ToString().ToLower(), atlas, 1).gameObject));
            }

            Obstacle stone = MapObject<Obstacle>(ObjectType.Obst_Stone01, "obst_stone01", atlas, 2);
            stone.renderer_pathBlocker = Kit.Sprite(stone.gameObject, "PathBlocker", "path_blocker").gameObject.AddComponent<MeshRenderer>();
            // The Pick animator's library holds only the clip names pick and pick_snow.
            tk2dSpriteAnimator pick = Kit.Node<tk2dSpriteAnimator>(stone.gameObject, "Pick");
            pick.Library = pick.gameObject.AddComponent<tk2dSpriteAnimation>();
            pick.Library.clips = new[] { new tk2dSpriteAnimationClip { name = "pick" }, new tk2dSpriteAnimationClip { name = "pick_snow" } };
            pick.gameObject.AddComponent<DDPickAnimation>();
            prefabs.Add(Asset(stone.gameObject));

            Obstacle wood = MapObject<Obstacle>(ObjectType.Obst_Wood01, "obst_wood01", atlas, 2);
            wood.renderer_pathBlocker = Kit.Sprite(wood.gameObject, "PathBlocker", "path_blocker").gameObject.AddComponent<MeshRenderer>();
            wood.gameObject.AddComponent<Flip2DObj>();
            prefabs.Add(Asset(wood.gameObject));

            BuildingArea place = MapObject<BuildingArea>(ObjectType.Obj_BuildingPlace, "building_place01", atlas, 2);
            place.icon = Kit.Sprite(place.gameObject, "Icon", "");
            // The icon's renderer starts disabled.
            place.icon.gameObject.AddComponent<MeshRenderer>().enabled = false;
            place.SpriteRef = Kit.Sprite(place.gameObject, "Symbol", "");
            place.gameObject.AddComponent<HighlightAnimation>().HighlightSprite = Kit.Sprite(place.gameObject, "Highlight", "building_place_highlight");
            prefabs.Add(Asset(place.gameObject));

            foreach (ObjectType type in new[] { ObjectType.Obj_Sawmill01, ObjectType.Obj_Mill01, ObjectType.Obj_Mill02, ObjectType.Obj_Quarry01, ObjectType.Obj_Mine01 })
            {
                // The sprite name is the enum name without Obj_, lowercased, so Obj_Quarry01 uses
                // quarry01. Every production building spawns at local (60, -40, 0) and gets an
                // upgrade icon.
                ProductionBuilding building = MapObject<ProductionBuilding>(type, type.ToString().Substring("Obj_".Length).ToLower(), atlas, 1);
                building.spawnPoint = new Vector3(60, -40, 0);
                UpgradeIcon(building);
                prefabs.Add(Asset(building.gameObject));
            }

            SpecialObjects(prefabs, atlas);
            EnemyObjects(prefabs, atlas);
            return prefabs;
        }

        /// <summary>
        /// Adds unique buildings and obstacles to the same list, in a fixed order.
        /// </summary>
        static void SpecialObjects(List<GameObject> prefabs, tk2dSpriteCollectionData atlas)
        {
            Farm farm = MapObject<Farm>(ObjectType.Obj_Farm01, "farm_strawberry", atlas, 1);
            farm.spawnPoint = new Vector3(60, -40, 0);
            prefabs.Add(Asset(farm.gameObject));

            Altar altar = MapObject<Altar>(ObjectType.Obj_Altar, "altar_broken", atlas, 2);
            // The altar's AtlasPicker gets a SnowAtlas child node as its snow atlas.
            altar.gameObject.AddComponent<AtlasPicker>().ObjectsAtlasSnow = Kit.Node<tk2dSpriteCollectionData>(altar.gameObject, "SnowAtlas");
            prefabs.Add(Asset(altar.gameObject));

            Beehives beehives = MapObject<Beehives>(ObjectType.Obj_Behives, "beehives", atlas, 1);
            beehives.bees = Kit.Sprite(beehives.gameObject, "Bees", "beehives_bees").gameObject;
            beehives.pillars = new[] { Kit.Node<Animator>(beehives.gameObject, "Pillar1").gameObject, Kit.Node<Animator>(beehives.gameObject, "Pillar2").gameObject };
            prefabs.Add(Asset(beehives.gameObject));

            Bees bees = MapObject<Bees>(ObjectType.Obst_Bees, "bees", atlas, 1);
            bees.bees = Kit.Sprite(bees.gameObject, "Swarm", "bees_swarm").gameObject;
            bees.beesParticles = Kit.Node<ParticleSystem>(bees.gameObject, "Particles");
            bees.scarabs = new[] { Kit.Node<Animator>(bees.gameObject, "Scarab1"), Kit.Node<Animator>(bees.gameObject, "Scarab2") };
            bees.panelSprite = Kit.Sprite(bees.gameObject, "Panel", "bees_panel");
            prefabs.Add(Asset(bees.gameObject));

            prefabs.Add(Asset(MapObject<Portal>(ObjectType.Obj_Portal, "portal_blue_disabled", atlas, 1).gameObject));
            prefabs.Add(Asset(MapObject<Cableway>(ObjectType.Obj_Cableway, "cableway_broken", atlas, 1).gameObject));
            prefabs.Add(Asset(MapObject<Catapult>(ObjectType.Obst_Catapult, "obst_catapult", atlas, 2).gameObject));
            prefabs.Add(Asset(MapObject<Castle>(ObjectType.Obj_Castle, "castle_broken", atlas, 2).gameObject));
            prefabs.Add(Asset(MapObject<Tower>(ObjectType.Obj_Tower, "tower_broken", atlas, 1).gameObject));
            prefabs.Add(Asset(MapObject<Wharf>(ObjectType.Obj_Wharf, "wharf_broken", atlas, 1).gameObject));
            prefabs.Add(Asset(MapObject<MagicTree>(ObjectType.Obj_MagicTree, "magic_tree_broken", atlas, 1).gameObject));
            prefabs.Add(Asset(MapObject<DeadTree>(ObjectType.Obj_DeadTree, "dead_tree_broken", atlas, 1).gameObject));
            prefabs.Add(Asset(MapObject<GardenTree>(ObjectType.Obj_GardenTree, "garden_tree_broken", atlas, 1).gameObject));

            Statue statue = MapObject<Statue>(ObjectType.Obj_Statue, "statue_broken", atlas, 1);
            statue.workAnimator = WorkAnimator(statue.gameObject, "Build");
            prefabs.Add(Asset(statue.gameObject));

            Stoneheadge stoneheadge = MapObject<Stoneheadge>(ObjectType.Obj_Stoneheadge, "stoneheadge_broken", atlas, 1);
            stoneheadge.workAnim = Kit.Node<BuildingAnimation>(stoneheadge.gameObject, "WorkAnimation");
            stoneheadge.workAnim.repeatCount = 3;
            Animation raise = stoneheadge.workAnim.gameObject.AddComponent<Animation>();
            raise.clip = raise.GetClip("stoneheadge_raise");
            prefabs.Add(Asset(stoneheadge.gameObject));

            Sleepyhead sleepyhead = MapObject<Sleepyhead>(ObjectType.Obst_Slepyhead, "obst_slepyhead", atlas, 1);
            sleepyhead.renderer_pathBlocker = Kit.Sprite(sleepyhead.gameObject, "PathBlocker", "path_blocker").gameObject.AddComponent<MeshRenderer>();
            prefabs.Add(Asset(sleepyhead.gameObject));

            Obstacle fern = MapObject<Obstacle>(ObjectType.Obst_Fern01, "obst_fern01", atlas, 2);
            fern.renderer_pathBlocker = Kit.Sprite(fern.gameObject, "PathBlocker", "path_blocker").gameObject.AddComponent<MeshRenderer>();
            prefabs.Add(Asset(fern.gameObject));

            // The swamp gets a second, separate ObstaclesAtlas asset through its AtlasPicker,
            // while its main sprite still comes from the shared atlas.
            tk2dSpriteCollectionData obstaclesAtlas = Asset(Kit.Node<tk2dSpriteCollectionData>(null, "ObstaclesAtlas"));
            Obstacle swamp = MapObject<Obstacle>(ObjectType.Obst_Swamp01, "obst_swamp01", atlas, 1);
            AtlasPicker picker = swamp.gameObject.AddComponent<AtlasPicker>();
            picker.ObjectsAtlasObstacles = obstaclesAtlas;
            picker.animator = Kit.Node<tk2dSpriteAnimator>(swamp.gameObject, "Bubbles");
            picker.animator.Library = picker.animator.gameObject.AddComponent<tk2dSpriteAnimation>();
            picker.animator.Library.clips = new[] { new tk2dSpriteAnimationClip { name = "obst_swamp01" } };
            prefabs.Add(Asset(swamp.gameObject));

            foreach (ObjectType type in new[] { ObjectType.Obst_Bridge01, ObjectType.Obst_Bridge02, ObjectType.Obst_Bridge03 })
            {
                Obstacle bridge = MapObject<Obstacle>(type, type.ToString().ToLower(), atlas, 1);
                // Bridges keep their LayerOrderController component, but the object no longer
                // refers to it.
                bridge.LayerOrderControllerRef = null;
                prefabs.Add(Asset(bridge.gameObject));
            }

            foreach (ObjectType type in new[] { ObjectType.Obst_Pit01, ObjectType.Obst_Liana, ObjectType.Obst_Paint, ObjectType.Obst_Totem, ObjectType.Obst_Table, ObjectType.Obst_Castle, ObjectType.Obst_Enemybase03, ObjectType.Obst_Gate })
            {
                prefabs.Add(Asset(MapObject<Obstacle>(type, type.ToString().ToLower(), atlas, 1).gameObject));
            }

            // These three obstacles get a WorkAnimator with the Burn state.
            foreach (ObjectType type in new[] { ObjectType.Obst_Repeater, ObjectType.Obst_Bbq, ObjectType.Obst_Signalfire })
            {
                Obstacle obstacle = MapObject<Obstacle>(type, type.ToString().ToLower(), atlas, 1);
                obstacle.workAnimator = WorkAnimator(obstacle.gameObject, "Burn");
                prefabs.Add(Asset(obstacle.gameObject));
            }

            Obstacle bonfire = MapObject<Obstacle>(ObjectType.Obst_Bonfire, "obst_bonfire", atlas, 1);
            bonfire.gameObject.AddComponent<DDBonfireFire>().fire = Kit.Node<ParticleSystem>(bonfire.gameObject, "Fire");
            prefabs.Add(Asset(bonfire.gameObject));

            prefabs.Add(Asset(MapObject<BaseMapObject>(ObjectType.Obj_FishNet, "fish_net_broken", atlas, 1).gameObject));
            prefabs.Add(Asset(MapObject<BaseMapObject>(ObjectType.Obj_PortalStone, "portal_stone", atlas, 1).gameObject));
            prefabs.Add(Asset(MapObject<BaseMapObject>(ObjectType.Obj_windmill_broken, "windmill_broken", atlas, 1).gameObject));
            prefabs.Add(Asset(MapObject<BaseMapObject>(ObjectType.Obj_old_mine_broken, "old_mine_broken", atlas, 1).gameObject));
            prefabs.Add(Asset(MapObject<BaseMapObject>(ObjectType.Obj_tavern_broken, "tavern_broken", atlas, 1).gameObject));
            prefabs.Add(Asset(MapObject<BaseMapObject>(ObjectType.Obj_WaterColumn, "water_column", atlas, 1).gameObject));
        }

        /// <summary>
        /// Adds a WorkAnimator child with its own Animator and the given state name; the statue
        /// uses Build and the fire obstacles use Burn.
        /// </summary>
        static BuildingAnimationAnimator WorkAnimator(GameObject parent, string stateName)
        {
            BuildingAnimationAnimator animator = Kit.Node<BuildingAnimationAnimator>(parent, "WorkAnimator");
            animator.stateName = stateName;
            animator.gameObject.AddComponent<Animator>();
            return animator;
        }

        static void EnemyObjects(List<GameObject> prefabs, tk2dSpriteCollectionData atlas)
        {
            // The fireman house is a House like house01, but its unit is a Fireman built with
            // Model, so it gets unit_shadow and none of the clip events that Worker adds.
            House fireHouse = MapObject<House>(ObjectType.Obj_FiremanHouse01, "fireman_house01", atlas, 1);
            fireHouse.workerType = ResourceType.Res_Fireman;
            Fireman fireman = Model(Kit.Node<Fireman>(fireHouse.gameObject, "Fireman1", false));
            fireman.unitType = ResourceType.Res_Fireman;
            fireHouse.workers.Add(fireman);
            prefabs.Add(Asset(fireHouse.gameObject));

            // The pool has three work points, at x = -40, 0 and 40.
            prefabs.Add(Asset(MapObject<BaseMapObject>(ObjectType.Obst_Pool, "obst_pool", atlas, 3).gameObject));
            prefabs.Add(Asset(MapObject<BaseMapObject>(ObjectType.Obst_HumanWarrior, "obst_humanwarrior", atlas, 1).gameObject));
        }

        public static List<GameObject> Enemies()
        {
            // Collects moving-unit templates: snake, pterodactyl, chest, gremlin and claw, each
            // named after an ObjectType.
            List<GameObject> prefabs = new List<GameObject>();

            EnemyUnit snake = Enemy<EnemyUnit>(ObjectType.Obst_Enemy_Snake.ToString());
            snake.aCollider = Kit.Node<EnemyUnitCollider>(snake.gameObject, "Collider");
            snake.m_ResourceIcon = Kit.Sprite(snake.gameObject, "ResourceIcon", "");
            snake.deathEffect = Sprite("death_effect");
            snake.waterEffect = Sprite("water_effect");
            prefabs.Add(Asset(snake.gameObject));

            EnemyUnit pterodactyl = Enemy<EnemyUnit>(ObjectType.Obst_Enemy_Bird.ToString());
            pterodactyl.aCollider = Kit.Node<EnemyUnitCollider>(pterodactyl.gameObject, "Collider");
            pterodactyl.m_ResourceIcon = Kit.Sprite(pterodactyl.gameObject, "ResourceIcon", "");
            pterodactyl.deathEffect = Sprite("death_effect");
            // The tutorial manager is its own prefab asset; the lambda stored as the death
            // effect's unityEvent calls DDTutorialEvent on it with PterodactilIsKill.
            DDTutorialEventManager tutorialEvents = Asset(Kit.Node<DDTutorialEventManager>(null, "TutorialEvents"));
            Kit.Set(pterodactyl.deathEffect.AddComponent<DD2TutorialEvent>(), "unityEvent", Kit.Event(() => tutorialEvents.DDTutorialEvent("PterodactilIsKill")));
            pterodactyl.waterEffect = Sprite("water_effect");
            prefabs.Add(Asset(pterodactyl.gameObject));

            Chest chest = Enemy<Chest>(ObjectType.Obj_None.ToString());
            // The chest is named after Obj_None; its model gets ChestAnimationEvents targeting the
            // chest, and its Dead clip gets a DeadEvent.
            Kit.Set(chest.modelTransfrom.gameObject.AddComponent<ChestAnimationEvents>(), "m_Target", chest);
            chest.animator.AddClipEvent("Dead", "DeadEvent");
            prefabs.Add(Asset(chest.gameObject));

            Gremlin gremlin = Enemy<Gremlin>(ObjectType.kObject_Enemy_Gremlin.ToString());
            // Gremlin and claw also set ObjectType, matching the name they were given.
            gremlin.ObjectType = ObjectType.kObject_Enemy_Gremlin;
            prefabs.Add(Asset(gremlin.gameObject));

            DDay.DDClaw claw = Enemy<DDay.DDClaw>(ObjectType.kObject_Enemy_Claw.ToString());
            claw.ObjectType = ObjectType.kObject_Enemy_Claw;
            prefabs.Add(Asset(claw.gameObject));
            return prefabs;
        }

        /// <summary>
        /// Shared base for every enemy: a Model child, an audio source, a renderer, and a Button
        /// child with a collider for input.
        /// </summary>
        static T Enemy<T>(string name) where T : BaseMoveableObject
        {
            T enemy = Model(Kit.Node<T>(null, name));
            enemy.gameObject.AddComponent<AudioSource>();
            enemy.gameObject.AddComponent<MeshRenderer>();
            enemy.uiItem = Kit.Node<tk2dUIItem>(enemy.gameObject, "Button");
            enemy.uiItem.gameObject.AddComponent<Collider>();
            return enemy;
        }

        /// <summary>
        /// Shared by the enemies and the fireman: a Model child holding the Animator, plus a
        /// unit_shadow sprite on the unit itself.
        /// </summary>
        static T Model<T>(T unit) where T : BaseMoveableObject
        {
            unit.modelTransfrom = Kit.Node(unit.gameObject, "Model").transform;
            unit.animator = unit.modelTransfrom.gameObject.AddComponent<Animator>();
            unit.modelShadow = Kit.Sprite(unit.gameObject, "Shadow", "unit_shadow").gameObject;
            return unit;
        }

        public static List<EffectBase> Effects()
        {
            List<EffectBase> prefabs = new List<EffectBase>();
            // One effect per EffectType value, in enum order: kEffect_BuildingLoop gets duration 0
            // and every other type gets 1; only kEffect_ResourceGroup also gets
            // EffectResourcesGroup.
            foreach (EffectType type in System.Enum.GetValues(typeof(EffectType)))
            {
                EffectBase effect = Kit.Node<EffectBase>(null, type.ToString());
                effect.type = type;
                effect.duration = type == EffectType.kEffect_BuildingLoop ? 0 : 1;
                if (type == EffectType.kEffect_ResourceGroup)
                {
                    effect.gameObject.AddComponent<EffectResourcesGroup>();
                }
                prefabs.Add(Asset(effect));
            }
            return prefabs;
        }

        public static List<EnvironmentPrefab> Environment()
        {
            List<EnvironmentPrefab> prefabs = new List<EnvironmentPrefab>();
            foreach (EnvironmentType type in new[] { EnvironmentType.Env_tree_1, EnvironmentType.Env_pine, EnvironmentType.Env_stone_1, EnvironmentType.Env_bush_0 })
            {
                // Dropping Env_ gives the node and sprite name, so Env_tree_1 becomes tree_1;
                // EnvironmentPrefab is a plain object holding the type and the sprite asset.
                string name = type.ToString().Substring("Env_".Length);
                EnvironmentPrefab prefab = new EnvironmentPrefab();
                Kit.Set(prefab, "_environmentType", type);
                Kit.Set(prefab, "_environmentPrefab", Asset(Kit.Sprite(null, name).gameObject));
                prefabs.Add(prefab);
            }
            return prefabs;
        }

        /// <summary>
        /// Makes a standalone sprite into an asset; the units' death and water effects use it.
        /// </summary>
        public static GameObject Sprite(string name)
        {
            return Asset(Kit.Sprite(null, name).gameObject);
        }

        /// <summary>
        /// Returns the component itself, so a builder call can be wrapped, as in
        /// Asset(Kit.Node&lt;...&gt;(...)).
        /// </summary>
        public static T Asset<T>(T component) where T : Component
        {
            Asset(component.gameObject);
            return component;
        }

        public static GameObject Asset(GameObject root)
        {
            Engine.MakePrefab(root);
            return root;
        }

        /// <summary>
        /// Base for every map object: a node named after the type, component T, a sprite from the
        /// atlas, a MeshRenderer, a Collider, a tk2dUIItem, and a LayerOrderController that orders
        /// only the main sprite. The result is not yet an asset; callers call Asset when they are
        /// done.
        /// </summary>
        static T MapObject<T>(ObjectType type, string spriteName, tk2dSpriteCollectionData atlas, int workPoints) where T : BaseMapObject
        {
            GameObject go = Kit.Node(null, type.ToString());
            T obj = go.AddComponent<T>();
            tk2dSprite sprite = go.AddComponent<tk2dSprite>();
            sprite.SetSprite(atlas, spriteName);
            go.AddComponent<MeshRenderer>();
            go.AddComponent<Collider>();
            obj.objectsAtlas = atlas;
            obj.spriteObject = sprite;
            obj.uiItem = go.AddComponent<tk2dUIItem>();

            LayerOrderController layers = go.AddComponent<LayerOrderController>();
            layers.SpritesToSetOrder = new List<tk2dSprite> { sprite };
            obj.LayerOrderControllerRef = layers;

            obj.workPointParent = Kit.Node(go, "WorkPoints").transform;
            obj.workPoints = new List<WorkPoint>();
            for (int i = 0; i < workPoints; i++)
            {
                WorkPoint point = new WorkPoint();
                point.visualPoint = Kit.Node(obj.workPointParent.gameObject, "WorkPoint" + (i + 1)).transform;
                // Work points sit 40 apart at y = -30, centred on x = 0: x = 40 * i - 20 * (n -
                // 1). With n = 2 that gives -20 and 20; with 3, it gives -40, 0 and 40; with 1, it
                // gives 0.
                point.visualPoint.localPosition = new Vector3(40 * i - 20 * (workPoints - 1), -30, 0);
                obj.workPoints.Add(point);
            }
            return obj;
        }

        static void UpgradeIcon(BaseBuilding building)
        {
            // The UpgradeableBuilding receives its UpgradeIcon child sprite by field name.
            Kit.Set(building.gameObject.AddComponent<UpgradeableBuilding>(), "upgradeableIcon", Kit.Sprite(building.gameObject, "UpgradeIcon", ""));
        }

        /// <summary>
        /// Like Model, but the Animator's GameObject also gets WorkerAnimationEvents aimed at the
        /// worker; the Take, Pick, Axe and Hummer clips each get an event naming a Spawn_ method,
        /// and the shadow is worker_shadow.
        /// </summary>
        static Worker Worker(GameObject house, string name)
        {
            Worker worker = Kit.Node<Worker>(house, name, false);
            worker.unitType = ResourceType.Res_Worker;
            worker.modelTransfrom = Kit.Node(worker.gameObject, "Model").transform;
            worker.animator = worker.modelTransfrom.gameObject.AddComponent<Animator>();
            worker.modelTransfrom.gameObject.AddComponent<WorkerAnimationEvents>().target = worker;
            worker.animator.AddClipEvent("Take", "Spawn_TakeEffect");
            worker.animator.AddClipEvent("Pick", "Spawn_PickEffect");
            worker.animator.AddClipEvent("Axe", "Spawn_AxeEffect");
            worker.animator.AddClipEvent("Hummer", "Spawn_HummerEffect");
            worker.modelShadow = Kit.Sprite(worker.gameObject, "Shadow", "worker_shadow").gameObject;
            return worker;
        }
    }
}
