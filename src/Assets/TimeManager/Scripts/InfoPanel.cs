/*
 * Fills a popup with a localized title, the resources something needs and the one resource it
 * gives, then places the title and groups vertically according to which groups have content. Each
 * need amount is coloured by whether the player holds enough of it right now. While shown, the
 * panel subscribes once to the player's resource-change event and reruns Show with the stored
 * arguments, so the colours stay current. Hide and OnDestroy remove that subscription.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TimeManagerEngine
{
    public class InfoPanel : MonoBehaviour
    {
        public tk2dTextMesh textTitle;
        public tk2dTextMesh textNeed;
        public tk2dTextMesh textGive;

        public GameObject needGroup;
        public GameObject giveGroup;

        /// <summary>
        /// needValues must hold at least as many entries as needIcons, since both are indexed by
        /// the same slot number.
        /// </summary>
        public GameIconView[] needIcons;
        public tk2dTextMesh[] needValues;
        public GameIconView giveIcons;
        public tk2dTextMesh giveValues;

        public Color enoughColor;
        public Color notEnoughColor;

        /// <summary>
        /// counter ends as 0 or 1, because the give loop stops at the first positive resource.
        /// </summary>
        private int counter = 0;
        private int i = 0;
        private string titleLabel;
        private string needLabel;
        private string giveLabel;
        private ResourcesAmount need;
        private ResourcesAmount give;
        /// <summary>
        /// Stops UpdatePanel from being subscribed more than once when Show is called repeatedly.
        /// </summary>
        private bool resourcesChangedEventHandlerAssigned = false;
        private Vector3 textPos = Vector3.zero;
        List<int> resIndexes = new List<int>();
        private string addLaybel = string.Empty;

        public void Show(string titleLabel, string needLabel, string giveLabel, ResourcesAmount need, ResourcesAmount give, string addLaybel)
        {
            print("titleLabel:  " + titleLabel);
            // The arguments are stored so UpdatePanel can rebuild the same panel when resources
            // change.
            this.titleLabel = titleLabel;
            this.needLabel = needLabel;
            this.giveLabel = giveLabel;
            this.need = need;
            this.give = give;
            this.addLaybel = addLaybel;

            textTitle.text = LocalizationManager.GetLocalizedString(titleLabel);
            // addLaybel is appended to the localized title as it is, without localization.
            textTitle.text += addLaybel;
            textTitle.Commit();

            textNeed.text = LocalizationManager.GetLocalizedString(needLabel);
            textNeed.Commit();

            textGive.text = LocalizationManager.GetLocalizedString(giveLabel);
            textGive.Commit();

            counter = 0;
            // Only the first resource type with a positive amount fills the single give slot; if
            // none is positive the give group is hidden.
            for (i = 0; i < (int)ResourceType.Res_MaxIndex; i++)
            {
                if (give[i] > 0)
                {
                    counter++;
                    giveIcons.SetIcon((ResourceType)i);
                    giveValues.text = give[i].ToString();
                    giveValues.Commit();
                    break;
                }
            }
            if (counter == 0)
            {
                giveGroup.SetActive(false);
            }
            else
            {
                giveGroup.SetActive(true);
            }

            resIndexes.Clear();

            for (i = 0; i < (int)ResourceType.Res_MaxIndex; i++)
            {
                if (need[i] > 0)
                {
                    // NOTE: We are sorting the resources here 
                    if (i == ((int)(ResourceType.Res_Worker)) ||
                        i == ((int)ResourceType.Res_Fireman) ||
                        i == ((int)ResourceType.Res_Wizard))
                    {
                        // Worker, Fireman and Wizard are each inserted at the front, so they come
                        // before the other resources, and among these three the one found last
                        // comes first; the rest keep enum order.
                        resIndexes.Insert(0, i);
                    }
                    else
                    {
                        resIndexes.Add(i);
                    }
                }
            }

            for (i = 0; i < needIcons.Length; i++)
            {
                // Slots beyond the number of needed resources are hidden; when more resources are
                // needed than there are slots, the extras are not shown.
                needIcons[i].gameObject.SetActive(i < resIndexes.Count);
                needValues[i].gameObject.SetActive(i < resIndexes.Count);
            }

            if (resIndexes.Count > 0)
            {
                for (i = 0; i < resIndexes.Count && i < needIcons.Length; i++)
                {
                    needIcons[i].SetIcon((ResourceType)resIndexes[i]);
                    needValues[i].text = need[resIndexes[i]].ToString();
                    needValues[i].Commit();

                    // Compared against the player's current stock: a need of 3 with 2 held gets
                    // notEnoughColor.
                    if (need[resIndexes[i]] <= Player.I.ResourcesHave[resIndexes[i]])
                    {
                        needValues[i].color = enoughColor;
                    }
                    else
                    {
                        needValues[i].color = notEnoughColor;
                    }
                }
                needGroup.SetActive(true);
            }
            else
            {
                needGroup.SetActive(false);
            }


            // Fixed local Y positions for four layouts: title alone at 6; title at 28 with a
            // single group at -16; with both groups, title 51, need 6 and give -38.
            if (!needGroup.activeSelf && !giveGroup.activeSelf)
            {
                textPos = textTitle.transform.localPosition;
                textPos.y = 6;
                textTitle.transform.localPosition = textPos;
            }
            else if (needGroup.activeSelf && !giveGroup.activeSelf)
            {
                textPos = textTitle.transform.localPosition;
                textPos.y = 28.0f;
                textTitle.transform.localPosition = textPos;

                textPos = needGroup.transform.localPosition;
                textPos.y = -16;
                needGroup.transform.localPosition = textPos;
            }
            else if (!needGroup.activeSelf && giveGroup.activeSelf)
            {
                textPos = textTitle.transform.localPosition;
                textPos.y = 28.0f;
                textTitle.transform.localPosition = textPos;

                textPos = giveGroup.transform.localPosition;
                textPos.y = -16;
                giveGroup.transform.localPosition = textPos;
            }
            else
            {
                textPos = textTitle.transform.localPosition;
                textPos.y = 51.0f;
                textTitle.transform.localPosition = textPos;

                textPos = needGroup.transform.localPosition;
                textPos.y = 6f;
                needGroup.transform.localPosition = textPos;

                textPos = giveGroup.transform.localPosition;
                textPos.y = -38f;
                giveGroup.transform.localPosition = textPos;
            }

            this.gameObject.SetActive(true);

            // Subscribes only on the first Show after creation or after Hide, since UpdatePanel
            // itself calls Show.
            if (!resourcesChangedEventHandlerAssigned)
            {
                Player.I.event_resourcesAmountChanged += UpdatePanel;
                resourcesChangedEventHandlerAssigned = true;
            }
        }

        public void Hide()
        {
            if (resourcesChangedEventHandlerAssigned)
            {
                Player.I.event_resourcesAmountChanged -= UpdatePanel;
                resourcesChangedEventHandlerAssigned = false;
            }


            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// Removes the handler if the panel is destroyed while still shown, so the player event
        /// stops calling into it.
        /// </summary>
        private void OnDestroy()
        {
            if (resourcesChangedEventHandlerAssigned)
            {
                Player.I.event_resourcesAmountChanged -= UpdatePanel;
            }
        }

        /// <summary>
        /// The event argument is ignored; the panel is rebuilt from the stored fields.
        /// </summary>
        private void UpdatePanel(ResourcesAmount ra = null)
        {
            this.Show(titleLabel, needLabel, giveLabel, need, give, addLaybel);
        }
    }

}
