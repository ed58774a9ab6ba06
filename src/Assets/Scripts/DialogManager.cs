/*
 * Runs a level's dialogue before play. Awake loads definitions from Config/Dialogs.json in
 * streaming assets when that file exists. Init then picks the entry for the player's current
 * level. Each step shows the panel of that step's character, and every OK click advances to the
 * next step. When the list runs out, all panels are hidden and StartPanel is shown. The static
 * Instance lets panels report clicks back.
 */
using System;
using System.Linq;
using TimeManagerEngine;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DialogManager : MonoBehaviour
{
    public static DialogManager Instance;

    [SerializeField]
    private DialogPanel[] _panels;

    [SerializeField]
    private DialogStruct _dialogs;
    
    private Dialog _dialog;

    private int _currentIndex = 0;

    void Awake()
    {
        Instance = this;
        
      
        if (System.IO.File.Exists(Application.streamingAssetsPath + "/Config/Dialogs.json"))
        {
            string text =System.IO.File.ReadAllText(Application.streamingAssetsPath + "/Config/Dialogs.json");
            // The file's contents replace the Inspector-serialized _dialogs. Without the file, the
            // Inspector data is used.
            _dialogs = JsonUtility.FromJson<DialogStruct>(text);
        }
    }

    //Активируется только в редакторе
    [ContextMenu("SaveDialogsFile")]
    private void SaveFile()
    {
        string text = JsonUtility.ToJson(_dialogs);
        System.IO.File.WriteAllText(Application.streamingAssetsPath + "/Config/Dialogs.json", text);
    }

    public void OnOkBtnClick()
    {
        _currentIndex++;
        NextDialog();
    }

    public void Init()
    {
        // Find gives null when no entry has this level, and the flow then goes straight to
        // StartPanel.
        _dialog = _dialogs.Dialogs.Find(x => x.Level == Player.I.CurrentLevel);
        if (_dialog == null)
        {
            DeactivateDialog();
        }else
        {
            ActivateDialog();
        }
    }

    private void DeactivateDialog()
    {
        print("Deactivate");
        EndDialogs();
    }

    private void ActivateDialog()
    {
        print("Activate");
        NextDialog();
    }

    private void NextDialog()
    {
        // With three characters, indexes 0 to 2 show panels, and the third OK click makes the
        // index 3, which ends the dialogue.
        if (_currentIndex >= _dialog.CharactersList.Count)
        {
            EndDialogs();
            return;
        }
        // The character enum value indexes _panels, so the array must follow the order of
        // DialogPanel.Characters. Level 2, index 1 uses key dialog_2_1.
        HideDialogs();

        //Находим ключ диалога
        string key = "dialog_" + _dialog.Level + "_" + _currentIndex;
        //показываем нужную панель
        _panels[(int)_dialog.CharactersList[_currentIndex]].Init(key);
    }

    private void HideDialogs()
    {
        foreach (var panel in _panels)
        {
            panel.gameObject.SetActive(false);
        }
    }

    private void EndDialogs()
    {
        HideDialogs();

        GameGUIManager.Instance.windowManager.ShowWnd("StartPanel", true, false, true);
    }
}
