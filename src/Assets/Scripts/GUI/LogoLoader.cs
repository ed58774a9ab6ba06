/*
 * Loads the localized game logo PNG from the streaming assets folder at startup and sets it as the
 * main texture of the logo renderer's material.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Collections;
using Object = UnityEngine.Object;

namespace TimeManagerEngine
{
    public class LogoLoader : MonoBehaviour
    {
        public MeshRenderer logoRender;

        private IEnumerator Start()
        {
           
           string url = Path.Combine(Application.streamingAssetsPath, "Localization/game_logo.png");
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (!url.Contains("://"))
                {
                    url = "file://" + url;
                }
                WWW www = new WWW(url);

                yield return www;
                logoRender.material.mainTexture = www.texture;
                www.Dispose();
            }
            else
            {
                // The 4x4 size is only a starting value; LoadImage resizes the texture to match
                // the PNG.
                Texture2D texture = new Texture2D(4, 4);
                using (var stream = new FileStream(url, FileMode.Open, FileAccess.Read))
                {
                    var bytes = new byte[stream.Length];
                    stream.Read(bytes, 0, (int)stream.Length);
                    texture.LoadImage(bytes);
                }
                logoRender.material.mainTexture = texture;
            }
        }
    }
}
