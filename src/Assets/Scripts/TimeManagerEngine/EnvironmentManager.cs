/*
 * Places decorative environment objects from level data and removes them on ClearAll. Each record
 * picks a prefab by EnvironmentType, sets its position and gives every tk2d sprite under it the
 * record's sorting order.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class EnvironmentManager : wqLocalSingletonBehaviour<EnvironmentManager>
    {
        public List<EnvironmentPrefab> prefabs = new List<EnvironmentPrefab>();

        private List<GameObject> envObjects = new List<GameObject>();

        public void LoadData(List<LDEnvObject> objects, int snow)
        {
            foreach (LDEnvObject data in objects)
            {
                // Every type used by the level must have a prefab in the list.
                EnvironmentPrefab prefab = prefabs.Find(a => a.EnvironmentType == (EnvironmentType)data.type);
                GameObject obj = Instantiate(prefab.EnvirnmentPrefab, transform);
                obj.name = prefab.EnvirnmentPrefab.name + "_" + data.id;
                obj.transform.position = new Vector3(data.pos_x, data.pos_y, 0);
                foreach (tk2dBaseSprite sprite in obj.GetComponentsInChildren<tk2dBaseSprite>())
                {
                    sprite.SortingOrder = data.LayerOrder;
                }
                envObjects.Add(obj);
            }
        }

        public void ClearAll()
        {
            foreach (GameObject obj in envObjects)
            {
                // Unity reports destroyed objects as null, so objects already removed elsewhere
                // are skipped.
                if (obj != null)
                {
                    Destroy(obj);
                }
            }
            envObjects.Clear();
        }
    }
}
