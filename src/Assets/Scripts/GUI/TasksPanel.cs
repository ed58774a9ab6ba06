/*
 * Shows the level's tasks as tk2d labels mirrored into uGUI texts, each with an icon and a
 * remaining count, and refreshes them whenever TaskManager raises its task-changed event. Every
 * array here uses the same slot index as TaskManager's taskType, taskAmount and taskHaveAmount.
 * When a task's remaining count reaches zero, UpdateTasks marks it as animating and hides its
 * entry. IE_AnimTaskEnd then plays the finish effect, strikes the text through, marks the task
 * finished and, once no task is still animating, runs UpdateTasks again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace TimeManagerEngine
{
    /// <summary>
    /// Tasks panel - display tasks in level
    /// </summary>
    public class TasksPanel : MonoBehaviour
    {
        /// <summary>
        /// Sprites with icons of tasks
        /// </summary>
        public tk2dSpriteCollectionData taskIconsAtlas;
        /// <summary>
        /// Tasks labels
        /// </summary>
        public tk2dTextMesh[] tasks;
        /// <summary>
        /// Tasks labels (alternative BG)
        /// </summary>
        public Text[] tasksTexts;
        public tk2dBaseSprite[] tasksIcons;
        public ParticleSystem[] tasksEndEffect;

        private GameObject[] tasksParent;
        /// <summary>
        /// A slot counts as animating from the moment UpdateTasks sees it done until IE_AnimTaskEnd
        /// ends, and as finished after that. While either flag is set, UpdateTasks does not repeat
        /// the completion steps.
        /// </summary>
        private bool[] isTaskAnimate;
        private bool[] isTaskFinished;
        private Vector3 startTaskPos = new Vector3(-700, 90, 0);
        private Vector3 currTaskPos = Vector3.zero;

        private Bounds textBoundsPrev;
        private Bounds textBoundsCurr;

        private float offCol = 80;
        private float offRow = -45;
        private float maxPosX = 220;
        private int taskTotalAmount = 0;
        private int i = 0;

        public Color colorSolve;
        public Color colorNotSolve;

        /// <summary>
        /// U+0336 is the Unicode combining long stroke overlay, which draws a line through the
        /// character it follows.
        /// </summary>
        private char strikeChar = '\u0336';

        /// <summary>
        /// Получить текст с эффектом "зачеркнуто"
        /// </summary>
        private string GetStrikethroughText(string text)
        {
            // Puts a stroke before and after every character, so "ab" becomes stroke, a, stroke,
            // b, stroke, and every character is followed by one stroke.
            string result = "";
            for (int i = 0; i < text.Length; i++)
            {
                result += strikeChar.ToString();
                result += text[i].ToString();
            }
            result += strikeChar.ToString();
            return result;
        }

        void Start()
        {
            TaskManager.Instance.event_taskChanged += UpdateTasks;

            // These arrays are sized from tasksTexts while the loop walks tasks, so both inspector
            // arrays must hold the same number of slots.
            tasksParent = new GameObject[tasksTexts.Length];
            isTaskFinished = new bool[tasksTexts.Length];
            isTaskAnimate = new bool[tasksTexts.Length];

            for (i = 0; i < tasks.Length; i++)
            {
                if (tasks[i])
                {
                    tasksParent[i] = tasks[i].transform.parent.gameObject;
                    isTaskFinished[i] = false;
                    isTaskAnimate[i] = false;
                }
            }
        }

        /// <summary>
        /// Обновление заданий
        /// </summary>
        private void UpdateTasks()
        {
            // TaskManager's arrays must not be longer than the label arrays, because the same
            // index reads tasks, tasksIcons and tasksTexts.
            for (i = 0; i < TaskManager.Instance.taskType.Length; i++)
            {
                if (TaskManager.Instance.taskType[i] != 0)
                {
                    // Clamped at zero so that collecting more than was asked still reads as done;
                    // for example, an amount of 5 with 7 collected gives 0.
                    taskTotalAmount = Mathf.Max(0, TaskManager.Instance.taskAmount[i] - TaskManager.Instance.taskHaveAmount[i]);

                    if (taskTotalAmount > 0)
                    {
                        tasks[i].text = "^c620F" + LocalizationManager.GetLocalizedString(GameConsts.TaskToString(TaskManager.Instance.taskType[i])) + "^c00DF (" + taskTotalAmount.ToString() + ")";
                    }
                    else
                    if (!isTaskFinished[i] && !isTaskAnimate[i])
                    {
                        tasksIcons[i].SetSprite(taskIconsAtlas, "task_solved");
                        tasks[i].text = "^c440F" + LocalizationManager.GetLocalizedString(GameConsts.TaskToString(TaskManager.Instance.taskType[i])) + " (" + taskTotalAmount.ToString() + ")";
                        // Zeroing the required amount keeps the remaining count at zero on later
                        // updates. The entry is then hidden and the completion sound plays once,
                        // guarded by the two flags.
                        TaskManager.I.taskAmount[i] = 0;
                        isTaskAnimate[i] = true;
                        tasksParent[i].SetActive(false);
                        AudioManager.I.PlaySound(AudioClipId.sound_task_completed);
                    }

                    tasks[i].Commit();

                    if (tasksTexts[i])
                    {
                        tasksTexts[i].text = tasks[i].text;
                    }
                }
                else
                if (tasksParent[i])
                {
                    tasksParent[i].SetActive(false);
                }
            }
        }

        /// <summary>
        /// Обновление позичии таска
        /// </summary>
        private void UpdateTaskPosition(int index)
        {
            // Lays out entries left to right like wrapped text. Each entry starts after the
            // previous label's estimated width, plus offCol when the previous entry is visible,
            // and wraps to a new row offRow lower when it would pass maxPosX. For example, a
            // visible previous entry at x -700 with width 300 puts the next one at -320; a
            // 600-wide label there would end at 280, past 220, so it moves to x -700, one row
            // down.
            if (index == 0)
            {
                tasksParent[index].transform.localPosition = startTaskPos;
                return;
            }

            textBoundsPrev = tasks[index - 1].GetEstimatedMeshBoundsForString(tasks[index - 1].text);
            textBoundsCurr = tasks[index].GetEstimatedMeshBoundsForString(tasks[index].text);

            currTaskPos = tasksParent[index - 1].transform.localPosition;
            currTaskPos.x += textBoundsPrev.size.x;
            if (tasksParent[index - 1].activeSelf)
            {
                currTaskPos.x += offCol;
            }

            if (currTaskPos.x + textBoundsCurr.size.x > maxPosX)
            {
                currTaskPos.x = startTaskPos.x;
                currTaskPos.y += offRow;
            }

            tasksParent[index].transform.localPosition = currTaskPos;
        }

        private Bounds GetTextBounds(Text text)
        {
            // Measures the text's preferred width and height with its current generation settings,
            // centred on the rect's centre.
            var settings = text.GetGenerationSettings(text.rectTransform.rect.size);
            float width = text.cachedTextGenerator.GetPreferredWidth(text.text, settings);
            float height = text.cachedTextGenerator.GetPreferredHeight(text.text, settings);

            return new Bounds(text.rectTransform.rect.center, new Vector3(width, height, 0));
        }

        /// <summary>
        /// Анимация завершения задания
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private IEnumerator IE_AnimTaskEnd(int index)
        {
            // The effect sweeps from half the text width left of the text's position to that
            // position and back, at 300 units per second of GUI time. For example, a 200-wide text
            // gives 100 units each way, about a third of a second. Back at the left end, the
            // effect is stopped, and the loop ends once the particle system is no longer playing.
            Bounds textBounds = GetTextBounds(tasksTexts[index]);

            Vector3 startEffectPos = tasksTexts[index].transform.localPosition + Vector3.left * textBounds.size.x / 2.0f;
            Vector3 endEffectPos = startEffectPos;
            endEffectPos.x += textBounds.size.x / 2.0f;

            Vector3 effectPos = startEffectPos;
            effectPos.z = tasksEndEffect[index].transform.localPosition.z;


            float moveEffectSpeed = 300.0f;
            float dir = 1.0f;

            tasksEndEffect[index].gameObject.SetActive(true);
            tasksEndEffect[index].Play();
            while (tasksEndEffect[index].isPlaying)
            {
                effectPos.x += dir * moveEffectSpeed * AppTimer.Instance.guiDTime;

                if ((dir > 0) && effectPos.x > endEffectPos.x)
                {
                    effectPos.x = endEffectPos.x;
                    dir *= -1.0f;
                }
                else
                if ((dir < 0) && effectPos.x < startEffectPos.x)
                {
                    effectPos.x = startEffectPos.x;
                    dir *= -1.0f;

                    tasksEndEffect[index].Stop();
                }

                tasksEndEffect[index].transform.localPosition = effectPos;
                yield return 0;
            }

            isTaskFinished[index] = true;
            isTaskAnimate[index] = false;

            tasks[index].text = "";
            tasks[index].Commit();

            if (tasksTexts[index])
            {
                tasksTexts[index].text = GetStrikethroughText(tasksTexts[index].text);
                tasksTexts[index].color = colorSolve;
            }

            {
                // The refresh waits until no slot is still animating.
                bool noTaskAnimating = true;
                foreach (var b in isTaskAnimate)
                { if (b)
                    { noTaskAnimating = false;
                        break;
                    }
                }
                if (noTaskAnimating) UpdateTasks();
            }
        }
    }
}
