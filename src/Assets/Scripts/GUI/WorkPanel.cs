/*
 * Shows a countdown on a panel that is kept below the "UpperLimitMarker" object, and raises
 * TimerCallEvent when given a negative time.
 */
using System;
using UnityEngine;

namespace TimeManagerEngine
{
    public class WorkPanel : MonoBehaviour
    {
        [SerializeField] private tk2dTextMesh timerLabel;

        public System.Action TimerCallEvent;

        void Start()
        {
            if (this.transform.position.y > GameObject.Find("UpperLimitMarker").transform.position.y)
            {
                this.transform.Translate(Vector2.down * 250.0f);
            }
        }

        public void UpdateTimer(TimeSpan t)
        {
            // Seconds are shown one higher and carried into minutes, so 1:59 reads "02:00" and
            // 0:00 reads "00:01".
            timerLabel.text = string.Format("{0:D2}:{1:D2}", t.Minutes + (t.Seconds + 1) / 60, (t.Seconds + 1) % 60);

            if (t.Seconds < 0)
            {
                if (TimerCallEvent != null)
                    TimerCallEvent();
            }
        }
    }
}
