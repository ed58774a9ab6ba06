/*
 * Makes a tk2d sprite's alpha rise and fall repeatedly from Start, in a coroutine that runs once
 * per frame while _highlightingNow stays true.
 */
using System.Collections;
using System.Collections.Generic;
using TimeManagerEngine;
using UnityEngine;

public class HighlightAnimation : MonoBehaviour
{
    public float HighlightSpeed = 1f;
    private int _highlightAlphaSize = 150;
    private bool _isIncHighlight = true;

    private bool _highlightingNow = false;

    public tk2dSprite HighlightSprite;

    void Start()
    {
        StartHighlight();
    }

    /// <summary>
    /// Запускает процесс подсвечивания спрайта на объекте
    /// </summary>
    public void StartHighlight()
    {
        StartCoroutine(HighlightCoroutine());
    }

    /// <summary>
    /// процесс осветления и затемнения спрайта на объекте
    /// </summary>
    /// <returns></returns>
    private IEnumerator<WaitForSeconds> HighlightCoroutine()
    {
        _highlightingNow = true;

        Color32 color;
        // Alpha is handled in 0–255 byte units from Color32, not 0–1. At the default
        // HighlightSpeed of 1 unit per second, rising from 0 to 150 takes about 150 seconds.
        float newAlpha = ((Color32)HighlightSprite.color).a;
        while (_highlightingNow)
        {
            color = HighlightSprite.color;

            if (_isIncHighlight)
            {
                newAlpha = newAlpha + Time.deltaTime * HighlightSpeed;
                // The peak is 150 of 255, so the sprite never becomes fully opaque through this
                // loop.
                if (newAlpha >= _highlightAlphaSize)
                {
                    _isIncHighlight = false;
                }
            }
            else
            {
                // Clamping at 0 lets the exact equality check below detect the bottom and reverse
                // direction.
                newAlpha = Mathf.Max(0, newAlpha - Time.deltaTime * HighlightSpeed);
                if (newAlpha == 0)
                {
                    _isIncHighlight = true;
                }
            }

            // The byte cast drops the fraction, but newAlpha keeps it, so small per-frame steps
            // still add up.
            color.a = (byte)newAlpha;
            HighlightSprite.color = color;
            yield return null;
        }
    }


}
