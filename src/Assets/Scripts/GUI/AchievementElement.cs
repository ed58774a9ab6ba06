/*
 * Draws one achievement icon from a sprite atlas and, while the icon is pressed, shows its
 * description through the shared AchievementDescription. The sprite name is the achievement's base
 * name plus a suffix: "_dis" when the achievement is not yet earned, or "_alt" when an alternate
 * look is requested, the achievement is earned and the atlas has that sprite. The graphics are
 * rebuilt on every enable and on every Init call.
 */
using System;
using System.Linq;
using UnityEngine;

namespace TimeManagerEngine
{
    public class AchievementElement : MonoBehaviour
    {
        public AchievementType type;
        public tk2dSpriteCollectionData trophieAtlas;
        public tk2dBaseSprite trophieSprite;

        public Single offsetDirection = 1;

        private String suffix = "";

        /// <summary>
        /// Kept so that OnEnable can redraw with the look chosen by the last Init call.
        /// </summary>
        private bool useAlt=false;
        private void OnEnable()
        {
            UpdateGraphics(useAlt);
        }

        public void Init(AchievementType val, bool useAlt=false)
        {
            type = val;
            this.useAlt = useAlt;
            UpdateGraphics(useAlt);
            
        }
     
        public void OnButtonAchievement_Down()
        {
            AchievementDescription.Instance.Show(this, offsetDirection);
        }

        public void OnButtonAchievement_Up()
        {
            AchievementDescription.Instance.Hide();
        }

        /// <summary>
        /// The parameter hides the field of the same name, and OnEnable passes the field in.
        /// </summary>
        private void UpdateGraphics(bool useAlt=false)
        {
            suffix = "";
            // With no player profiles the method stops here, leaving the sprite and the object's
            // visibility as they were.
            if (!Player.I.HaveProfiles()) return;
            {
                // In the standard edition, an achievement already in collectedAchievements is
                // hidden entirely instead of drawn.
                if (BuildType.instance.type == BuildType.BuildTypes.StandartEdition)
                {
                    if (Player.I.collectedAchievements.Contains(type))
                    {
                        gameObject.SetActive(false);
                        return;
                    }
                }
                
            }
            // A count below 1 means the achievement is not earned, so the disabled variant is
            // used.
            if (Player.Instance.achievements[(int)(type)] < 1)
            {
                suffix = "_dis";
            }

            string strBaseSprite = "";

            switch (type)
            {
                case AchievementType.Expert1:
                    strBaseSprite = "Expert1";
                    break;

                case AchievementType.Expert2:
                    strBaseSprite = "Expert2";
                    break;

                case AchievementType.Expert3:
                    strBaseSprite = "Expert3";
                    break;

                case AchievementType.Expert4:
                    strBaseSprite = "Expert4";
                    break;

                case AchievementType.Expert5:
                    strBaseSprite = "Expert5";
                    break;

                case AchievementType.WildSteppe:
                    strBaseSprite = "WildSteppe";
                    break;

                case AchievementType.QuietPlains:
                    strBaseSprite = "QuietPlains";
                    break;

                case AchievementType.HolyMountains:
                    strBaseSprite = "HolyMountains";
                    break;

                case AchievementType.Artifact1:
                    strBaseSprite = "Artifact1";
                    break;

                case AchievementType.Artifact2:
                    strBaseSprite = "Artifact2";
                    break;

                case AchievementType.Artifact3:
                    strBaseSprite = "Artifact3";
                    break;

                case AchievementType.HouseOfEngineers:
                    strBaseSprite = "HouseOfEngineers";
                    break;

                case AchievementType.HouseOfExplorers:
                    strBaseSprite = "HouseOfExplorers";
                    break;

                case AchievementType.HouseOfRoadsMaster:
                    strBaseSprite = "HouseOfRoadsMaster";
                    break;
            }

            // Only earned achievements get "_alt". For example, an earned Expert2 whose atlas has
            // "Expert2_alt" shows "Expert2_alt", and an unearned Expert2 shows "Expert2_dis".
            if (useAlt)
            {
                if (Player.Instance.achievements[(int)(type)] > 0)
                {

                    // With the -1 default, the lookup returns -1 instead of failing when the atlas
                    // has no such sprite.
                    if (trophieAtlas.GetSpriteIdByName(strBaseSprite + "_alt", -1) > -1)
                    {
                        suffix += "_alt";
                    }
                }
            }

            // A type with no case in the switch leaves the name empty, so no sprite is set for it.
            if (!String.IsNullOrEmpty(strBaseSprite))
            {
                strBaseSprite = strBaseSprite + suffix;
                

                trophieSprite.SetSprite(trophieAtlas, strBaseSprite);
            }
        }        
    }
}
