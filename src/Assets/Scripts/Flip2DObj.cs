/*
 * Mirrors the object horizontally by negating the x of a local scale cached in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class Flip2DObj : MonoBehaviour
{
    private Vector3 myScale;
    public List<GameObject> pathPoints;
    private bool isDynamicFlipping = false;

    private void Awake()
    {
        myScale = this.gameObject.transform.localScale;
    }

    /// <summary>
    /// Flips only when the argument is 1. Each flip toggles, so two flips restore the original.
    /// </summary>
    public void FlipObject(int additionalInfo)
    {
        if (additionalInfo == 1)
        {
            myScale.x *= -1;
            this.gameObject.transform.localScale = myScale;
        }
    }

    public void FlipObject()
    {
        myScale.x *= -1;
        this.gameObject.transform.localScale = myScale;
    }
}
