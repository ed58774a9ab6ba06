/*
 * Builds the loading screen: a camera, a background render texture, the Loader with its progress
 * bar, and that bar's MeshRenderer. It also adds a back-texture manager with a second camera,
 * created with false, and the environment with its Prefabs templates.
 */
using TimeManagerEngine;
using UnityEngine;

namespace Host
{
    public static class LoaderScene
    {
        public static void Build()
        {
            Kit.Node<Camera>(null, "Main Camera").gameObject.AddComponent<tk2dCamera>();
            Kit.Node<BackgroundRenderTexture>(null, "BackgroundRenderTexture");
            Loader loader = Kit.Node<Loader>(null, "Loader");
            loader.progress = Kit.Node<tk2dUIProgressBar>(loader.gameObject, "ProgressBar");
            // progresRender is the MeshRenderer added to the progress bar's own object.
            loader.progresRender = loader.progress.gameObject.AddComponent<MeshRenderer>();

            BackTextureManager backTexture = Kit.Node<BackTextureManager>(null, "BackTextureManager");
            // BackTextureCamera is a camera under BackTextureManager and gets its own tk2dCamera.
            backTexture.backTextureCamera = Kit.Node<Camera>(backTexture.gameObject, "BackTextureCamera", false);
            backTexture.backTK2dCamera = backTexture.backTextureCamera.gameObject.AddComponent<tk2dCamera>();
            Kit.Node<EnvironmentManager>(null, "Environment").prefabs = Prefabs.Environment();
        }
    }
}
