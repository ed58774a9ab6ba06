/*
 * Loads a logo image from the Localization folder under StreamingAssets and shows it on one
 * target. GetFileName picks the file name, and Start, run as a coroutine, fetches the file through
 * WWW on WebGL and Android or reads it synchronously through GetLogoPath elsewhere. The texture
 * goes to imageUI when it is set, fitting any AspectRatioFitter to the image's shape. Otherwise it
 * goes to this object's SpriteRenderer, or failing that to meshRenderer's material, with the
 * object scaled to the image's pixel size.
 */
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// GetFileName compares against BuildType.BuildTypes, which is a separate type from this top-level
/// enum.
/// </summary>
public enum BuildTypes
{
    StandartEdition,
    CollectEdition
}

namespace DDay.Localization
{
    public class DDLogoLocalization : MonoBehaviour
    {
        public string LocalizationLogoPath = "Localization/game_logo.png";

        public string standartEditionLogo = "game_logo.png";
        public string collectedEditionLogo = "ce_logo.png";

        public MeshRenderer meshRenderer;
        public Image imageUI;

        private string GetFileName()
        {
            // Outside play mode the BuildType instance is not consulted, and the collect-edition
            // file name is returned.
            string fileName = collectedEditionLogo;

            if (Application.isPlaying)
            {
                if (BuildType.instance.type != BuildType.BuildTypes.CollectEdition)
                {
                    fileName = standartEditionLogo;
                }
            }

            return fileName;
        }

        private IEnumerator Start()
        {
            string filePath = Path.Combine(Application.streamingAssetsPath, LocalizationLogoPath);

            // For a collect edition this gives <streamingAssetsPath>/Localization/ce_logo.png.
            filePath = Path.Combine(Application.streamingAssetsPath, "Localization/" + GetFileName());

            SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();

            // On these platforms the StreamingAssets path may be a URL or lie inside a compressed
            // package, so the file is requested through WWW instead of File.
            if (Application.platform == RuntimePlatform.WebGLPlayer || Application.platform == RuntimePlatform.Android)
            {
                if (!filePath.Contains("://"))
                {
                    filePath = "file://" + filePath;
                }

                WWW w = new UnityEngine.WWW(filePath);

                yield return w;

                // On a failed request nothing is shown, and every target keeps its current state.
                if (!string.IsNullOrEmpty(w.error))
                {
                    w.Dispose();
                    yield break;
                }

                // This ARGB32 copy supplies the aspect ratio and the mesh material, while the
                // sprites are built on w.texture itself.
                Texture2D tmp = new Texture2D(w.texture.width, w.texture.height, TextureFormat.ARGB32, false);

                // Copy the image from the WWW to the tempTexture
                tmp.SetPixels(w.texture.GetPixels());
                tmp.Apply();

                if (imageUI)
                {
                    // The sprite covers the whole texture, with its pivot at the centre.
                    imageUI.sprite = Sprite.Create(w.texture, new Rect(0, 0, w.texture.width, w.texture.height), new Vector2(0.5f, 0.5f));

                    AspectRatioFitter aspectRatioFitter = imageUI.GetComponent<AspectRatioFitter>();

                    if (aspectRatioFitter)
                    {
                        // A 512x256 image gives an aspect ratio of 2.
                        aspectRatioFitter.aspectRatio = (float)tmp.width / tmp.height;
                    }

                    imageUI.enabled = true;
                }
                else
                {
                    if (spriteRenderer)
                    {
                        if (imageUI)
                        {
                            imageUI.enabled = false;
                        }

                        spriteRenderer.sprite = Sprite.Create(w.texture, new Rect(0, 0, w.texture.width, w.texture.height), new Vector2(0.5f, 0.5f));
                    }
                    else if (meshRenderer)
                    {
                        if (imageUI)
                        {
                            imageUI.enabled = false;
                        }

                        // The scale matches the pixel size, so a 512x256 image becomes 512 by 256
                        // units with zero depth.
                        meshRenderer.gameObject.transform.localScale = new Vector3(tmp.width, tmp.height, 0f);
                        meshRenderer.material.mainTexture = tmp;
                    }
                }
                w.Dispose();
            }
            else
            {
                // Reads the file synchronously; a missing file yields GetLogoPath's unloaded
                // placeholder texture.
                Texture2D texture = GetLogoPath(filePath);

                if (imageUI)
                {
                    imageUI.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));

                    AspectRatioFitter aspectRatioFitter = imageUI.GetComponent<AspectRatioFitter>();

                    if (aspectRatioFitter)
                    {
                        aspectRatioFitter.aspectRatio = (float)texture.width / texture.height;
                    }

                    imageUI.enabled = true;
                }
                else
                {
                    if (spriteRenderer)
                    {
                        if (imageUI)
                        {
                            imageUI.enabled = false;
                        }

                        spriteRenderer.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                    }
                    else if (meshRenderer)
                    {
                        if (imageUI)
                        {
                            imageUI.enabled = false;
                        }

                        meshRenderer.gameObject.transform.localScale = new Vector3(texture.width, texture.height, 0f);
                        meshRenderer.material.mainTexture = texture;
                    }
                }
            }
        }

        private Texture2D GetLogoPath(string filePath)
        {
            // LoadImage replaces the contents and dimensions with the decoded image; when the file
            // is absent, the texture is returned as created.
            Texture2D logoTexture = new Texture2D(0, 0, TextureFormat.ARGB32, false);

            if (File.Exists(filePath))
            {
                byte[] bytes = File.ReadAllBytes(filePath);
                logoTexture.LoadImage(bytes);
            }

            return logoTexture;
        }
    }
}
