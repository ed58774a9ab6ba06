/*
 * Toggles a UI object on and off each time U is pressed.
 */
using UnityEngine;

public class HideUI : MonoBehaviour
{
    [SerializeField]
    private GameObject _ui;
    
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.U))
            _ui.SetActive(!_ui.activeSelf);
    }
}
