/*
 * Shows one shared tooltip panel with the localized title and body of an achievement, placed next
 * to the pressed achievement element. The elements call Show when pressed and Hide when released.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
    public class AchievementDescription : wqLocalSingletonBehaviour<AchievementDescription>
    {
        private const float ACHIEVEMENT_DESCRIPTION_Y_OFFSET = -200;

        public tk2dTextMesh titleLabel;
        public tk2dTextMesh bodyLabel;
		public GameObject panel;

        private Vector3 targetPos = Vector3.zero;
        private String strTitle = "";
        private String strBody = "";
        public void Show(AchievementElement targetObj, float offsetDirection)
        {
            GameConsts.GetTrophieStrings(targetObj.type, out strTitle, out strBody);

            titleLabel.text = LocalizationManager.GetLocalizedString(strTitle);
            titleLabel.Commit();

            bodyLabel.text = LocalizationManager.GetLocalizedString(strBody);
            bodyLabel.Commit();

            targetPos = targetObj.transform.position;
            targetPos.z = transform.position.z;
            // An offsetDirection of 1 puts the panel 200 units below the element, and -1 puts it
            // 200 units above.
            targetPos.y += (offsetDirection * ACHIEVEMENT_DESCRIPTION_Y_OFFSET);
            transform.position = targetPos;

            panel.SetActive(true);
        }

        public void Hide()
        {
			panel.SetActive(false);
        }
    }
}
