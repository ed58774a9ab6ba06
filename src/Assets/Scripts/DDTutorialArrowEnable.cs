/*
 * Hides the linked arrow whenever this component or its object is disabled.
 */
using UnityEngine;

public class DDTutorialArrowEnable : MonoBehaviour
{
    public GameObject arrow;

    private void OnDisable()
    {
        arrow.SetActive(false);
    }
}
