// Stand-in for 2D Toolkit's tk2dCamera (2D Toolkit is not here): keeps the native and target resolutions; Instance is set in Awake.
using UnityEngine;

public class tk2dCamera : MonoBehaviour
{
    private static tk2dCamera s_Instance;

    public Vector2 nativeResolution = new Vector2(1280f, 800f);
    public Vector2 targetResolution = new Vector2(1280f, 800f);

    public static tk2dCamera Instance
    {
        get { return s_Instance; }
    }

    public Vector2 NativeResolution
    {
        get { return nativeResolution; }
    }

    public Vector2 TargetResolution
    {
        get { return targetResolution; }
    }

    private void Awake()
    {
        s_Instance = this;
    }

    private void OnDestroy()
    {
        if (s_Instance == this)
        {
            s_Instance = null;
        }
    }
}
