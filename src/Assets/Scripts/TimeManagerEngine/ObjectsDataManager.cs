/*
 * Loads a table of per-object action costs and rewards from a JSON file under StreamingAssets and
 * answers lookups into it. Costs are keyed by the action name, rewards by that name plus
 * "_reward", and altar rewards by "Altar_reward".
 */
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

namespace TimeManagerEngine
{
    public class ObjectsDataManager : wqLocalSingletonBehaviour<ObjectsDataManager>
    {
        public string dataFile = "Config/ObjectsData.json";

        private List<ODActionResources> actionsResources = new List<ODActionResources>();

        public override void DoAwake()
        {
            string json = File.ReadAllText(Path.Combine(Application.streamingAssetsPath, dataFile));
            // Replaces the whole table with the file's actions_resources list.
            actionsResources = JsonConvert.DeserializeObject<ODActionResourcesData>(json).actions_resources;
        }

        public ResourcesAmount GetReward(ObjectType objType, ActionType action)
        {
            // Adding a string to an enum uses its name, so Act_Obj_Build becomes
            // "Act_Obj_Build_reward".
            return GetResources(objType, action + "_reward");
        }

        public ResourcesAmount GetCost(ObjectType objType, ActionType action)
        {
            return GetResources(objType, action.ToString());
        }

        public ResourcesAmount GetAltarReward(ObjectType objType)
        {
            return GetResources(objType, "Altar_reward");
        }

        private ResourcesAmount GetResources(ObjectType objType, string name)
        {
            ResourcesAmount result = new ResourcesAmount();
            // The first entry matching both type number and name is used; with no match, a fresh
            // ResourcesAmount comes back with none of these fields set.
            ODActionResources data = actionsResources.Find(a => a.type == (int)objType && a.name == name);
            if (data != null)
            {
                result.food = data.food;
                result.wood = data.wood;
                result.stone = data.stone;
                result.gem = data.gem;
                result.worker = data.worker;
                result.fireman = data.fireman;
                result.wizard = data.wizard;
                result.humorist = data.humorist;
            }
            return result;
        }
    }
}
