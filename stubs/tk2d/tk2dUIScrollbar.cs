// Stand-in for 2D Toolkit's tk2dUIScrollbar (2D Toolkit is not here): keeps Value; SetValue moves it as a drag would and raises OnScroll.
using System;
using UnityEngine;

public class tk2dUIScrollbar : MonoBehaviour
{
    private float m_Value;

    public event Action<tk2dUIScrollbar> OnScroll;

    public float Value
    {
        get { return m_Value; }
        set { m_Value = Mathf.Clamp(value, 0f, 1f); }
    }

    public void SetValue(float value)
    {
        Value = value;
        if (OnScroll != null)
        {
            OnScroll(this);
        }
    }
}
