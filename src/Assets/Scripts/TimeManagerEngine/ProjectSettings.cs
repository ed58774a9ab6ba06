/*
 * A global singleton holding project-wide settings that persists across scene loads.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class ProjectSettings : wqGlobalSingletonBehaviour<ProjectSettings>
    {
        public string copyright;
        public Texture2D cursorTexture;
        public bool isTrophiesEnabled;
        public bool showLocalizedGameName;
    }
}
