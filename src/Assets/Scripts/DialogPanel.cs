/*
 * One speaker's dialogue panel, plus the serializable data it is driven by. A Dialog lists, for
 * one level, the speaking character of each step, and DialogStruct wraps those lists for JSON.
 */
using System;
using System.Collections.Generic;
using TimeManagerEngine;
using UnityEngine;

public class DialogPanel : MonoBehaviour
{
    public enum Characters
    {
        LAYLA,
        ATIYA,
        GVADOS,
        KING1,
        KING2,
        KING3,
    }

    public Characters CharacterType;

    [SerializeField]
    private tk2dTextMesh dialogText;
    /// <summary>
    /// Fills the text from the localization key before showing the panel, so the panel never
    /// appears with stale text.
    /// </summary>
    public void Init(string key)
    {
        dialogText.text = LocalizationManager.GetLocalizedString(key);

        gameObject.SetActive(true);
    }

    public void OnBtnOkClick()
    {
        DialogManager.Instance.OnOkBtnClick();
    }
     
}

[Serializable]
public class DialogStruct
{
    public List<Dialog> Dialogs;
}


[Serializable]
public class Dialog
{
    public int Level;
    public List<DialogPanel.Characters> CharactersList;
}
