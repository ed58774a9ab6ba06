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
            tk2dSpriteCollectionData atlas = Asset(Kit.Node<tk2dSpriteCollectionData>(null, "ObjectsAtlas"));
            List<GameObject> prefabs = new List<GameObject>();

            Hall hall = MapObject<Hall>(ObjectType.Obj_Hall, "hall", atlas, 2);
            Kit.Sprite(hall.gameObject, "Flag", "hall_flag").gameObject.AddComponent<MeshCollider>().gameObject.AddComponent<DDMeshOff>();
            prefabs.Add(Asset(hall.gameObject));

            House house = MapObject<House>(ObjectType.Obj_House01, "house01", atlas, 1);
            house.workerType = ResourceType.Res_Worker;
            house.workers.Add(Worker(house.gameObject, "Worker1"));
            UpgradeIcon(house);
            prefabs.Add(Asset(house.gameObject));

            foreach (ObjectType type in new[] { ObjectType.Res_Food, ObjectType.Res_Wood, ObjectType.Res_Stone })
            {
                prefabs.Add(Asset(MapObject<BaseMapObject>(type, type.ToString().ToLower(), atlas, 1).gameObject));
            }

            Obstacle stone = MapObject<Obstacle>(ObjectType.Obst_Stone01, "obst_stone01", atlas, 2);
            stone.renderer_pathBlocker = Kit.Sprite(stone.gameObject, "PathBlocker", "path_blocker").gameObject.AddComponent<MeshRenderer>();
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
            place.icon.gameObject.AddComponent<MeshRenderer>().enabled = false;
            place.SpriteRef = Kit.Sprite(place.gameObject, "Symbol", "");
            place.gameObject.AddComponent<HighlightAnimation>().HighlightSprite = Kit.Sprite(place.gameObject, "Highlight", "building_place_highlight");
            prefabs.Add(Asset(place.gameObject));

            foreach (ObjectType type in new[] { ObjectType.Obj_Sawmill01, ObjectType.Obj_Mill01, ObjectType.Obj_Mill02 })
            {
                ProductionBuilding building = MapObject<ProductionBuilding>(type, type.ToString().Substring("Obj_".Length).ToLower(), atlas, 1);
                building.spawnPoint = new Vector3(60, -40, 0);
                UpgradeIcon(building);
                prefabs.Add(Asset(building.gameObject));
            }

            return prefabs;
        }

        public static List<EffectBase> Effects()
        {
            List<EffectBase> prefabs = new List<EffectBase>();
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
                string name = type.ToString().Substring("Env_".Length);
                EnvironmentPrefab prefab = new EnvironmentPrefab();
                Kit.Set(prefab, "_environmentType", type);
                Kit.Set(prefab, "_environmentPrefab", Asset(Kit.Sprite(null, name).gameObject));
                prefabs.Add(prefab);
            }
            return prefabs;
        }

        public static GameObject Sprite(string name)
        {
            return Asset(Kit.Sprite(null, name).gameObject);
        }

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
                point.visualPoint.localPosition = new Vector3(40 * i - 20 * (workPoints - 1), -30, 0);
                obj.workPoints.Add(point);
            }
            return obj;
        }

        static void UpgradeIcon(BaseBuilding building)
        {
            Kit.Set(building.gameObject.AddComponent<UpgradeableBuilding>(), "upgradeableIcon", Kit.Sprite(building.gameObject, "UpgradeIcon", ""));
        }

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
