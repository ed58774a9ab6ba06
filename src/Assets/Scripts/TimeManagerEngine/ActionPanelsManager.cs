/*
 * Shows one warning panel beside a map object and hides it again after a countdown. Each
 * ShowPanel_ method calls HideAll first, which clears currObj, and only then records the new
 * object, so currObj always names the object whose panel is showing. ShowPanel moves the shared
 * panelsContainer above the object, clamps that position against marker transforms found in Start,
 * activates the chosen panel and restarts the countdown. Update counts the countdown down with
 * AppTimer's gameDTime. IsCanShowInfo lets callers skip re-showing info for the object already on
 * display.
 */
namespace TimeManagerEngine
{
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    [ExecuteInEditMode]
    public class ActionPanelsManager : wqLocalSingletonBehaviour<ActionPanelsManager>
    {
        /// <summary>
        /// Raised after the no-way panel has been activated and positioned.
        /// </summary>
        public event Action noWayPanelShowed_event;
        /// <summary>
        /// Raised with the full requirement, not just the shortfall, before the panel is
        /// positioned.
        /// </summary>
        public event Action<ResourcesAmount> noResourcesPanelShowed_event;

        public GameObject panelsContainer;
        public GameObject noWayPanel;
        public GameObject noWellPanel;
        public GameObject noRaptorStationPanel;
        public GameObject workPanel;
        
        /// <summary>
        /// Indexed by the number of missing resources minus one: one missing resource uses element
        /// 0, three use element 2.
        /// </summary>
        public NoResourcesPanel[] noResourcesPanels;


        /// <summary>
        /// Seconds, in AppTimer.gameDTime units, that a panel stays visible; copied into
        /// currTimeToHide on every show.
        /// </summary>
        private float timeToHide = 2f;

        private float currTimeToHide;
        private bool isAllHidden = true;

        private Vector3 pos = Vector3.zero;
        /// <summary>
        /// Vertical lift above the object. Three times this value is subtracted when the panel
        /// would pass the upper marker.
        /// </summary>
        private Vector3 panelOffset = new Vector3(0, 100, 0);
        /// <summary>
        /// Horizontal step. Three times this value is used to push a panel back inside the left or
        /// right marker.
        /// </summary>
        private Vector3 panelOffsetX = new Vector3(80, 0, 0);

        private BaseObject currObj;
        private int i;

        private List<int> neededResources = new List<int>();

        private Transform upperLimitMarker;
        private Transform leftLimitMarker;
        private Transform rightLimitMarker;

        public Vector3 PanelOffset
        {
            get { return panelOffset; }
        }


        void Start()
        {
            // A missing upper marker is replaced by an empty object at the world origin, so y = 0
            // becomes the upper limit.
            GameObject upperLimitMarker_GO = GameObject.Find("UpperLimitMarker");

            if (upperLimitMarker_GO == null)
            {
                upperLimitMarker_GO = new GameObject();
            }

            upperLimitMarker = upperLimitMarker_GO.transform;

            // GameObject.Find returns null when nothing matches, so both side markers must exist
            // in the scene or these lines throw.
            leftLimitMarker = GameObject.Find("LeftLimitMarker").transform;
            rightLimitMarker = GameObject.Find("RightLimitMarker").transform;
        }

        /// <summary>
        /// True unless this object's panel is the one currently showing. After HideAll, currObj is
        /// null, so every object qualifies again.
        /// </summary>
        public bool IsCanShowInfo(BaseMapObject obj)
        {
            return currObj != obj;
        }

        void Update()
        {
            // The countdown only runs while a panel is up. Once it hides everything, isAllHidden
            // stops further HideAll calls until the next show.
            if (!isAllHidden)
            {
                currTimeToHide -= wqGlobalSingletonBehaviour<AppTimer>.Instance.gameDTime;

                if (currTimeToHide <= 0)
                {
                    HideAll();
                    isAllHidden = true;
                }
            }
        }

        public void ShowPanel_NoWell(BaseObject obj)
        {
            HideAll();
            currObj = obj;
            ShowPanel(obj, noWellPanel);
        }

        public void ShowPanel_NoWay(BaseObject obj)
        {
            HideAll();
            currObj = obj;
            ShowPanel(obj, noWayPanel);

            if (noWayPanelShowed_event != null)
            {
                noWayPanelShowed_event.Invoke();
            }
        }

        public void ShowPanel_NoRaptorStation(BaseObject obj)
        {
            HideAll();
            currObj = obj;
            ShowPanel(obj, noRaptorStationPanel);
            
        }

        public void ShowPanel_NotEnoughResources(BaseObject obj, ResourcesAmount resNeed)
        {
            HideAll();
            currObj = obj;
            neededResources.Clear();

            // Collects the index of every resource the player has less of than required. Worker,
            // fireman, wizard and humorist shortfalls go in front, each at position 0, so among
            // themselves they end up in reverse index order. All other shortfalls follow in index
            // order.
            for (i = 0; i < (int)ResourceType.Res_MaxIndex; i++)
            {
                if (Player.Instance.ResourcesHave[i] < resNeed[i])
                {
                    if (i == (int)ResourceType.Res_Worker || i == (int)ResourceType.Res_Fireman || i == (int)ResourceType.Res_Wizard || i == (int)ResourceType.Res_Humorist)
                    {
                        neededResources.Insert(0, i);
                    }
                    else
                    {
                        neededResources.Add(i);
                    }
                }
            }

            // The panel variant is chosen by how many resources are short. Each slot i of that
            // panel then shows the icon and amount for neededResources[i].
            NoResourcesPanel panel = noResourcesPanels[neededResources.Count - 1];

            for (i = 0; i < neededResources.Count; i++)
            {
                panel.icon[i].SetIcon((ResourceType) neededResources[i]);

                // Shows the amount still missing: need 5, have 2 gives "3". Commit applies the new
                // string to the tk2d text mesh.
                panel.textValue[i].text = (resNeed[neededResources[i]] - Player.Instance.ResourcesHave[neededResources[i]]).ToString();
                panel.textValue[i].Commit();
            }

            if (noResourcesPanelShowed_event != null)
            {
                noResourcesPanelShowed_event.Invoke(resNeed);
            }

            ShowPanel(obj, panel.gameObject);
        }

        public void ShowPanel(BaseObject obj, GameObject wnd)
        {
            // Example: an object at y = 500 gives y = 600. If the upper marker sits at y = 550,
            // the panel drops by 300 to y = 300, which is 200 below the object. The side checks
            // likewise shift x by 240 inward.
            pos = obj.transform.position;
            pos += panelOffset;

            if (pos.y > upperLimitMarker.position.y)
            {
                pos -= 3 * panelOffset;
            }

            if (pos.x > rightLimitMarker.position.x)
            {
                pos -= 3 * panelOffsetX;
            }

            if (pos.x < leftLimitMarker.position.x)
            {
                pos += 3 * panelOffsetX;
            }

            // Keeps the container's own depth so only x and y follow the object.
            pos.z = panelsContainer.transform.position.z;
            panelsContainer.transform.position = pos;


            wnd.SetActive(true);

            isAllHidden = false;
            // Every show restarts the full hide countdown.
            currTimeToHide = timeToHide;
        }

        public void HideAll()
        {
            // Clears the current object first, so IsCanShowInfo accepts any object while nothing
            // is shown.
            currObj = null;

            noWayPanel.SetActive(false);
            noRaptorStationPanel.SetActive(false);
            noWellPanel.SetActive(false);

            foreach (NoResourcesPanel panel in noResourcesPanels)
            {
                panel.gameObject.SetActive(false);
            }

        }
    }
}
