// Stand-in for 2D Toolkit's tk2dUIToggleButton (2D Toolkit is not here): keeps IsOn; SetOn changes it as a press would and raises OnToggle.
using System;

public class tk2dUIToggleButton : tk2dUIBaseItemControl
{
    public bool IsOn;

    public event Action<tk2dUIToggleButton> OnToggle;

    public void SetOn(bool value)
    {
        if (IsOn == value)
        {
            return;
        }
        IsOn = value;
        if (OnToggle != null)
        {
            OnToggle(this);
        }
    }
}
