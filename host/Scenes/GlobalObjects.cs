/*
 * Creates the root objects shared by all scenes: the app timer, localization, an audio manager
 * with a looping music source, a sound source and one clip per AudioClipId, the project settings,
 * and the build type.
 */
using System;
using TimeManagerEngine;
using UnityEngine;

namespace Host
{
    // The objects that live across scenes, as the first scene of the game leaves them.
    public static class GlobalObjects
    {
        public static void Create()
        {
            Kit.Node<AppTimer>(null, "AppTimer");
            Kit.Node<LocalizationManager>(null, "LocalizationManager");

            AudioManager audio = Kit.Node<AudioManager>(null, "AudioManager");
            audio.musicSource = Kit.Node<AudioSource>(audio.gameObject, "Music");
            audio.musicSource.loop = true;
            audio.soundSource = Kit.Node<AudioSource>(audio.gameObject, "Sound");
            Array ids = Enum.GetValues(typeof(AudioClipId));
            audio.clips = new AudioClip[ids.Length];
            // Each clip is stored at its id's integer value and named after the id. Ids whose
            // names start with 'music_' get a length of 120 seconds and all others 1 second, and
            // the ids must run from 0 to count-1 for this indexing.
            foreach (AudioClipId id in ids)
            {
                audio.clips[(int)id] = new AudioClip { name = id.ToString(), length = id.ToString().StartsWith("music_") ? 120f : 1f };
            }

            ProjectSettings settings = Kit.Node<ProjectSettings>(null, "ProjectSettings");
            settings.isTrophiesEnabled = true;
            settings.copyright = "(c) Program";
            // The cursor texture is a new 32 by 32 texture.
            settings.cursorTexture = new Texture2D(32, 32);
            settings.showLocalizedGameName = true;

            Kit.Node<BuildType>(null, "BuildType");
        }
    }
}
