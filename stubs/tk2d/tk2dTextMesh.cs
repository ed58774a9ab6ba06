// Stand-in for 2D Toolkit's tk2dTextMesh (2D Toolkit is not here): keeps the text and colour; bounds come from the string's length.
using System;
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    private const float CharWidth = 20f;
    private const float LineHeight = 30f;

    private string m_Text = string.Empty;

    public Color color = Color.white;

    public string text
    {
        get { return m_Text; }
        set { m_Text = value ?? string.Empty; }
    }

    public void Commit()
    {
    }

    public Bounds GetEstimatedMeshBoundsForString(string str)
    {
        string[] lines = (str ?? string.Empty).Replace("\r\n", "\n").Split('\n');
        int longest = 0;
        foreach (string line in lines)
        {
            longest = Math.Max(longest, line.Length);
        }
        float width = longest * CharWidth;
        float height = string.IsNullOrEmpty(str) ? 0f : lines.Length * LineHeight;
        return new Bounds(new Vector3(width / 2f, -height / 2f, 0f), new Vector3(width, height, 0f));
    }
}
