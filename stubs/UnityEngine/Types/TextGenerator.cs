// Stand-in for Unity's TextGenerator (Unity is not here): preferred size estimated from the string's length and lines.
using System;

namespace UnityEngine
{
    public class TextGenerator
    {
        private const float CharWidthPerFontSize = 0.5f;
        private const float LineHeightPerFontSize = 1.15f;

        public float GetPreferredWidth(string str, TextGenerationSettings settings)
        {
            int longest = 0;
            foreach (string line in Lines(str))
            {
                longest = Math.Max(longest, line.Length);
            }
            // Counts characters rather than Unity's glyph widths: "abc\nde" at size 14 gives 3 ×
            // 14 × 0.5 = 21.
            return longest * settings.fontSize * CharWidthPerFontSize;
        }

        public float GetPreferredHeight(string str, TextGenerationSettings settings)
        {
            if (string.IsNullOrEmpty(str))
            {
                return 0f;
            }
            return Lines(str).Length * settings.fontSize * LineHeightPerFontSize;
        }

        private static string[] Lines(string str)
        {
            return (str ?? string.Empty).Replace("\r\n", "\n").Split('\n');
        }
    }
}
