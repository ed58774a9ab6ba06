/*
 * Reads one typed command line, splits it into a verb and the rest, and dispatches to handlers
 * that find objects by a slash-separated path of active object names and act on their UI
 * components. Find checks the engine's root objects, then goes down one name per segment through
 * Child, which accepts a '#n' suffix to pick the nth active child with that name. The commands
 * that change UI state (click, key, set) then advance one engine frame, so the change is processed
 * before the next command; hover, leave and type do not. Show prints an indented tree of active
 * objects, with a summary of each object's text, sprite, value and state components. Every handler
 * returns an empty string on success and a message otherwise.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

namespace Host
{
    // The typed commands of the start: each drives the game through the stand-ins' input and frames.
    public static class Commands
    {
        /// <summary>
        /// Returns the text to print for one line: empty for blank input and for successful
        /// commands, a message otherwise. The verb is compared case-sensitively, so 'Click' is an
        /// unknown command.
        /// </summary>
        public static string Execute(string line)
        {
            line = line.Trim();
            if (line.Length == 0)
            {
                return "";
            }
            // A split into at most two pieces keeps the spaces inside the argument, so 'type
            // Form/Name Jo Smith' gives the verb 'type' and the rest 'Form/Name Jo Smith'. The
            // line is trimmed and not empty here, so words always has at least one entry.
            string[] words = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string rest = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "wait":
                    float seconds;
                    // The invariant culture makes '.' the decimal point on any machine, so 'wait
                    // 0.5' passes 0.5 to Engine.Run whatever the locale.
                    if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    {
                        return "wait takes seconds";
                    }
                    Engine.Run(seconds);
                    return "";
                case "click":
                    // Each lambda returns whether the item responded, and Press turns false into a
                    // 'does not respond' message.
                    return Press(rest, item => item.Click(), "click");
                case "hover":
                    return Press(rest, item => item.HoverOver(), "hover");
                case "leave":
                    return Press(rest, item => item.HoverOut(), "leave");
                case "type":
                    return Type(rest);
                case "set":
                    return SetValue(rest);
                case "key":
                    KeyCode key;
                    // This Enum.TryParse overload is case-sensitive and also accepts numeric
                    // strings, so 'key Escape' parses and 'key escape' does not.
                    if (!Enum.TryParse(rest, out key))
                    {
                        return "no key " + rest;
                    }
                    // One frame follows the key press, so the press is processed before the next
                    // command is read.
                    Engine.PressKey(key);
                    Engine.Frame();
                    return "";
                case "show":
                    return Show(rest);
                case "scene":
                    return Engine.ActiveSceneName;
                case "quit":
                    Application.Quit();
                    return "";
                default:
                    return "unknown command: " + words[0];
            }
        }

        /// <summary>
        /// Resolves a path such as 'GUI/HUD/TimerPanel' to an active object, or returns null. The
        /// first segment must match an active root's name exactly, with no '#n' handling; later
        /// segments go through Child. When several roots share the first name, they are tried in
        /// order and the first one whose whole path resolves wins.
        /// </summary>
        public static GameObject Find(string path)
        {
            string[] names = path.Split('/');
            foreach (GameObject root in Engine.Roots)
            {
                if (root.activeSelf && root.name == names[0])
                {
                    Transform found = root.transform;
                    // The loop stops as soon as a segment fails, and found stays null, so this
                    // root is rejected.
                    for (int i = 1; i < names.Length && found != null; i++)
                    {
                        found = Child(found, names[i]);
                    }
                    if (found != null)
                    {
                        return found.gameObject;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the nth active direct child with the given name, where a trailing '#n' picks the
        /// nth match, counting from 1: 'Task#2' returns the second active child called 'Task'. If
        /// there is no numeric suffix, the whole string is the name and the first match is taken,
        /// so 'A#b' looks for a child literally named 'A#b'.
        /// </summary>
        private static Transform Child(Transform parent, string name)
        {
            int nth;
            int hash = name.LastIndexOf('#');
            if (hash < 0 || !int.TryParse(name.Substring(hash + 1), out nth))
            {
                nth = 1;
                hash = name.Length;
            }
            name = name.Substring(0, hash);
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform child = parent.GetChild(i);
                // Only active children with the right name reach the decrement, so other children
                // do not use up the count. With '#0' or a negative number, nth drops below zero
                // and never hits it, so nothing is returned.
                if (child.gameObject.activeSelf && child.name == name && --nth == 0)
                {
                    return child;
                }
            }
            return null;
        }

        /// <summary>
        /// The tk2dUIItem is tried first, so an object that has both a tk2dUIItem and a UI Button
        /// is pressed through the tk2d item. The UI Button is used only when the verb is click.
        /// </summary>
        private static string Press(string path, Func<tk2dUIItem, bool> press, string verb)
        {
            GameObject go = Find(path);
            if (go == null)
            {
                return "nothing at " + path;
            }
            tk2dUIItem item = go.GetComponent<tk2dUIItem>();
            UnityEngine.UI.Button button = go.GetComponent<UnityEngine.UI.Button>();
            bool done;
            if (item != null)
            {
                done = press(item);
            }
            else if (button != null && verb == "click")
            {
                done = button.Click();
            }
            else
            {
                return "nothing to " + verb + " at " + path;
            }
            // Only click advances a frame; hover and leave return without running one.
            if (verb == "click")
            {
                Engine.Frame();
            }
            return done ? "" : path + " does not respond";
        }

        /// <summary>
        /// The split happens once at the first space, so the text after the path keeps its inner
        /// spaces as typed. 'type Box' with no text sets the input to empty, and no frame is run
        /// afterwards.
        /// </summary>
        private static string Type(string rest)
        {
            string[] parts = rest.Split(new[] { ' ' }, 2);
            GameObject go = Find(parts[0]);
            tk2dUITextInput input = go != null ? go.GetComponent<tk2dUITextInput>() : null;
            if (input == null)
            {
                return "no text input at " + parts[0];
            }
            input.Text = parts.Length > 1 ? parts[1] : "";
            return "";
        }

        /// <summary>
        /// Needs a path and a value: a scrollbar takes an invariant-culture number and a toggle
        /// takes 'on' or 'off'. With fewer than two words, it reports nothing at the first word, or
        /// at an empty name. The scrollbar is checked first, so on an object with both components
        /// the value 'on' fails to parse and falls through to the toggle.
        /// </summary>
        private static string SetValue(string rest)
        {
            string[] parts = rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            GameObject go = parts.Length == 2 ? Find(parts[0]) : null;
            if (go == null)
            {
                return "nothing at " + (parts.Length > 0 ? parts[0] : "");
            }
            tk2dUIScrollbar scrollbar = go.GetComponent<tk2dUIScrollbar>();
            tk2dUIToggleButton toggle = go.GetComponent<tk2dUIToggleButton>();
            float value;
            if (scrollbar != null && float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                scrollbar.SetValue(value);
            }
            else if (toggle != null && (parts[1] == "on" || parts[1] == "off"))
            {
                toggle.SetOn(parts[1] == "on");
            }
            else
            {
                return "cannot set " + parts[0] + " to " + parts[1];
            }
            Engine.Frame();
            return "";
        }

        /// <summary>
        /// With a path, prints that subtree; without one, prints every active root. The last
        /// newline is trimmed, and an empty result gives an empty answer, which Program.Main does
        /// not print.
        /// </summary>
        private static string Show(string path)
        {
            StringBuilder text = new StringBuilder();
            if (path.Length > 0)
            {
                GameObject go = Find(path);
                if (go == null)
                {
                    return "nothing at " + path;
                }
                Print(go.transform, 0, text);
            }
            else
            {
                foreach (GameObject root in Engine.Roots)
                {
                    if (root.activeSelf)
                    {
                        Print(root.transform, 0, text);
                    }
                }
            }
            return text.ToString().TrimEnd('\n');
        }

        /// <summary>
        /// Works depth-first with two spaces of indent per level, so a root's child line starts
        /// with two spaces. Inactive children and everything under them are left out.
        /// </summary>
        private static void Print(Transform t, int depth, StringBuilder text)
        {
            text.Append(' ', depth * 2).Append(t.name).Append(Describe(t.gameObject)).Append('\n');
            for (int i = 0; i < t.childCount; i++)
            {
                if (t.GetChild(i).gameObject.activeSelf)
                {
                    Print(t.GetChild(i), depth + 1, text);
                }
            }
        }

        /// <summary>
        /// Builds a suffix from each recognized component in a fixed order, each part starting with
        /// a space. Texts are quoted, with newlines shown as \n, and sprite names go in brackets.
        /// Values are printed with at most two decimals and a '.' separator, so a scrollbar at
        /// 0.333 prints ' value=0.33' and one at 1 prints ' value=1'.
        /// </summary>
        private static string Describe(GameObject go)
        {
            StringBuilder text = new StringBuilder();
            tk2dTextMesh mesh = go.GetComponent<tk2dTextMesh>();
            if (mesh != null)
            {
                text.Append(" \"").Append(mesh.text.Replace("\n", "\\n")).Append('"');
            }
            UnityEngine.UI.Text uiText = go.GetComponent<UnityEngine.UI.Text>();
            if (uiText != null)
            {
                text.Append(" \"").Append((uiText.text ?? "").Replace("\n", "\\n")).Append('"');
            }
            tk2dBaseSprite sprite = go.GetComponent<tk2dBaseSprite>();
            // A sprite whose current definition has an empty name gets no bracketed tag.
            if (sprite != null && sprite.CurrentSprite.name.Length > 0)
            {
                text.Append(" [").Append(sprite.CurrentSprite.name).Append(']');
            }
            UnityEngine.UI.Image image = go.GetComponent<UnityEngine.UI.Image>();
            if (image != null && image.sprite != null)
            {
                text.Append(" [").Append(image.sprite.name).Append(']');
            }
            UnityEngine.UI.Selectable selectable = go.GetComponent<UnityEngine.UI.Selectable>();
            if (selectable != null && !selectable.interactable)
            {
                text.Append(" (not interactable)");
            }
            // tk2dFilledSprite is a kind of tk2dBaseSprite, so a filled sprite also gets its fill,
            // even when its name tag was skipped.
            tk2dFilledSprite filled = sprite as tk2dFilledSprite;
            if (filled != null)
            {
                text.Append(" fill=").Append(filled.fillValue.ToString("0.##", CultureInfo.InvariantCulture));
            }
            tk2dUIScrollbar scrollbar = go.GetComponent<tk2dUIScrollbar>();
            if (scrollbar != null)
            {
                text.Append(" value=").Append(scrollbar.Value.ToString("0.##", CultureInfo.InvariantCulture));
            }
            tk2dUIProgressBar progress = go.GetComponent<tk2dUIProgressBar>();
            if (progress != null)
            {
                text.Append(" progress=").Append(progress.Value.ToString("0.##", CultureInfo.InvariantCulture));
            }
            AudioSource audio = go.GetComponent<AudioSource>();
            if (audio != null && audio.isPlaying && audio.clip != null)
            {
                text.Append(" playing ").Append(audio.clip.name);
            }
            tk2dUIToggleButton toggle = go.GetComponent<tk2dUIToggleButton>();
            if (toggle != null)
            {
                text.Append(toggle.IsOn ? " on" : " off");
            }
            tk2dSpriteButton button = go.GetComponent<tk2dSpriteButton>();
            if (button != null && button.ButtonState == tk2dSpriteButton.eButtonState.kDisabled)
            {
                text.Append(" (disabled)");
            }
            tk2dUITextInput input = go.GetComponent<tk2dUITextInput>();
            if (input != null)
            {
                text.Append(" input=\"").Append(input.Text).Append('"');
            }
            return text.ToString();
        }
    }
}
