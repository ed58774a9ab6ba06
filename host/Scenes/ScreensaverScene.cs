/*
 * Builds the two-page screensaver comic. It creates a camera, a root ScreensaverManager that owns
 * three frame sprites for different aspect ratios, and one text prefab. It then creates two comic
 * screens, each with a Texts container and a Next button. The first screen is driven by the root
 * manager. The second screen gets its own manager, which shares the root's frames and prefab.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    public static class ScreensaverScene
    {
        public static void Build()
        {
            Kit.Node<Camera>(null, "Main Camera");
            ScreensaverManager comic = Kit.Node<ScreensaverManager>(null, "Screensaver");
            GameObject root = comic.gameObject;
            // The root manager handles comic 1; the manager on Screen2 is given 2.
            comic.ComicsIndex = 1;
            comic.Screen_16x9 = Kit.Sprite(root, "Screen_16x9", "comics_frame_16x9", false).gameObject;
            comic.Screen_16x10 = Kit.Sprite(root, "Screen_16x10", "comics_frame_16x10", false).gameObject;
            comic.Screen_4x3 = Kit.Sprite(root, "Screen_4x3", "comics_frame_4x3", false).gameObject;

            Text textPrefab = Kit.Node<Text>(null, "ComicText", false);
            // The single text node becomes a prefab, and both managers receive the same one as
            // their template.
            Engine.MakePrefab(textPrefab.gameObject);
            comic.TextPrefab = textPrefab;

            comic.Screen1 = Kit.Sprite(root, "Screen1", "comics_1_1").gameObject;
            comic.textContainer = Kit.Node(comic.Screen1, "Texts").transform;
            Kit.Button(comic.Screen1, "Next", comic, "OnButtonNextClick");

            comic.Screen2 = Kit.Sprite(root, "Screen2", "comics_1_2", false).gameObject;
            // This second manager shares the root's three frame objects and text prefab but gets
            // its own Texts container. Screen2's Next button targets this manager rather than the
            // root one.
            ScreensaverManager second = comic.Screen2.AddComponent<ScreensaverManager>();
            second.ComicsIndex = 2;
            second.Screen_16x9 = comic.Screen_16x9;
            second.Screen_16x10 = comic.Screen_16x10;
            second.Screen_4x3 = comic.Screen_4x3;
            second.TextPrefab = textPrefab;
            second.textContainer = Kit.Node(comic.Screen2, "Texts").transform;
            Kit.Button(comic.Screen2, "Next", second, "OnButtonNextClick");
        }
    }
}
