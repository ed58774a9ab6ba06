/*
 * Renders the current level's environment once into the shared background texture.
 * StartCreatingTexture starts a coroutine that stops game time and reads the level's JSON from
 * streaming assets. The coroutine passes the environment objects and snow flag to
 * EnvironmentManager, waits a second, then renders backTextureCamera a single time into
 * BackgroundRenderTexture's texture.
 */
using System.Collections;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace TimeManagerEngine
{
    public class BackTextureManager : wqLocalSingletonBehaviour<BackTextureManager>
    {
        public Camera backTextureCamera;
        public tk2dCamera backTK2dCamera;

        private LDLevel levelData = new LDLevel();

        public void StartCreatingTexture()
        {
            StartCoroutine(Loading());
        }

        private IEnumerator Loading()
        {
            // Game time scale is set to 0 here and is not restored in this class.
            wqGlobalSingletonBehaviour<AppTimer>.I.gameTimeScale = 0;

            string fullPath = "";
            string json = "";

            // The level number is zero-padded to two digits: level 3 reads Levels/level_03.txt.
            fullPath = Path.Combine(Application.streamingAssetsPath, "Levels/level_" + Player.I.CurrentLevel.ToString("D2") + ".txt");

            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (!fullPath.Contains("://"))
                {
                    fullPath = "file://" + fullPath;
                }

                var www = new WWW(fullPath);
                yield return www;
                json = www.text;
            }
            else
            {
                json = File.ReadAllText(fullPath);
            }
            levelData.Clear();
            LoadLevel(json);

            // The one-second wait gives the loaded environment time to appear before the capture.
            yield return new WaitForSeconds(1.0f);

            backTextureCamera.targetTexture = wqGlobalSingletonBehaviour<BackgroundRenderTexture>.I.backRTexture;
            backTextureCamera.gameObject.SetActive(true);
            // Rendering waits for the end of the frame. The camera is then disabled and its target
            // cleared, so it draws into the texture only once.
            yield return new WaitForEndOfFrame();
            backTextureCamera.Render();
            backTextureCamera.gameObject.SetActive(false);
            backTextureCamera.targetTexture = null;
        }

        private void LoadLevel(string json)
        {
            levelData = JsonConvert.DeserializeObject<LDLevel>(json);
            wqLocalSingletonBehaviour<EnvironmentManager>.I.LoadData(levelData.env_objects, levelData.start_condition.snow);
        }
    }
}
