/*
 * Gives every tk2d sprite in the list the same sorting order in one call, so a group moves above
 * or below others together.
 */
using System.Collections.Generic;
using UnityEngine;

public class LayerOrderController : MonoBehaviour
{
    public List<tk2dSprite> SpritesToSetOrder;

    public void SetOrder(int order)
    {
        //Устанавливаем слой всех спрайтов из списка
        for (int i = 0; i < SpritesToSetOrder.Count; i++)
        {
            SpritesToSetOrder[i].SortingOrder = order;
        }
    }
}
