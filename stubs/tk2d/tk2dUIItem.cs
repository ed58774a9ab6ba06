// Stand-in for 2D Toolkit's tk2dUIItem (2D Toolkit is not here): raises its events when the host presses it or points at it, if its collider (when it has one) is on.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
    public event Action OnDown;
    public event Action OnUp;
    public event Action OnClick;
    public event Action OnHoverOver;
    public event Action OnHoverOut;

    public bool Click()
    {
        if (!Reachable())
        {
            return false;
        }
        Raise(OnDown);
        Raise(OnUp);
        Raise(OnClick);
        return true;
    }

    public bool HoverOver()
    {
        if (!Reachable())
        {
            return false;
        }
        Raise(OnHoverOver);
        return true;
    }

    public bool HoverOut()
    {
        if (!Reachable())
        {
            return false;
        }
        Raise(OnHoverOut);
        return true;
    }

    private bool Reachable()
    {
        Collider hit = GetComponent<Collider>();
        return enabled && gameObject.activeInHierarchy && (hit == null || hit.enabled);
    }

    private static void Raise(Action handler)
    {
        if (handler != null)
        {
            handler();
        }
    }
}
