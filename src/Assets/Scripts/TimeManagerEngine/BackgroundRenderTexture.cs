/*
 * Creates the shared background render texture once, sized to the tk2d camera's target resolution
 * with a 16-bit depth buffer, and assigns it to backMaterial when one is set.
 */
using UnityEngine;

namespace TimeManagerEngine
{
    public class BackgroundRenderTexture : wqGlobalSingletonBehaviour<BackgroundRenderTexture>
    {
        public Material backMaterial;
        [HideInInspector]
        public RenderTexture backRTexture;
        private void Start()
        {
            // A texture already present is kept, so the creation runs only when none exists.
            if (backRTexture == null)
            {
                int width = (int)tk2dCamera.Instance.TargetResolution.x;
                int height = (int)tk2dCamera.Instance.TargetResolution.y;

                backRTexture = new RenderTexture(width, height, 16);
                backRTexture.Create();
                if (backMaterial != null)
                    backMaterial.mainTexture = backRTexture;
            }
        }
    }
}
