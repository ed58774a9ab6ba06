// Stand-in for 2D Toolkit's tk2dUITextInput (2D Toolkit is not here): keeps the typed text and the text shown when empty.
using UnityEngine;

public class tk2dUITextInput : MonoBehaviour
{
    private string m_Text = string.Empty;

    public string emptyDisplayText = string.Empty;

    public string Text
    {
        get { return m_Text; }
        set { m_Text = value ?? string.Empty; }
    }
}
