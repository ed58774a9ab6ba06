// Stand-in for 2D Toolkit's tk2dUIProgressBar (2D Toolkit is not here): keeps its value between 0 and 1.
using UnityEngine;

public class tk2dUIProgressBar : MonoBehaviour
{
    private float m_Value;

    public float Value
    {
        get { return m_Value; }
        set { m_Value = Mathf.Clamp(value, 0f, 1f); }
    }
}
