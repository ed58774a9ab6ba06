/*
 * Plays a text comic. Start activates the frame that matches the camera aspect, then creates one
 * text object per localized string found under comics_<ComicsIndex>_0, _1 and onward, and shows
 * the first. Each Next click advances an index. While texts remain, the previous one is hidden and
 * the next shown. After the last text, ComicsIndex 1 swaps Screen1 for Screen2, and any other
 * index sets the player's next scene to MetaMap and loads Loader.
 */
using System.Collections.Generic;
using TimeManagerEngine;
using UnityEngine;
using UnityEngine.UI;

public class ScreensaverManager : MonoBehaviour
{
    public GameObject Screen_16x9;
    public GameObject Screen_16x10;
    public GameObject Screen_4x3;
    public GameObject Screen1;
    public GameObject Screen2;
    public List<GameObject> TextList;
    public int ComicsIndex;
    public Text TextPrefab;
    public Transform textContainer;
    //литы к тексту
    private string _key = "comics_";
    List<string> _comicsTextList = new List<string>();
    private int _currentIndex = 0;
    // Start is called before the first frame update
    void Start()
    {
        ChooseCorectScreen();
        InitTexts();
    }

    private void InitTexts()
    {
        GetLocalizationList(_comicsTextList);

        TextList = new List<GameObject>();

        foreach (var text in _comicsTextList)
        {
            Text t = Instantiate(TextPrefab, textContainer);
            t.text = text;
            TextList.Add(t.gameObject);
        }

        if (TextList.Count > 0)
        {
            // Only the first text is turned on here. The others keep the prefab's initial state
            // until ShowNextText enables them.
            TextList[0].SetActive(true);
        }
    }

    private void ChooseCorectScreen()
    {
        // 16:9 (1.78) goes above 1.7, 16:10 (1.6) lands in the middle branch, and 4:3 (1.33) falls
        // to the last.
        if (Camera.main.aspect > 1.7f)
        {
            Screen_16x9.SetActive(true);
        }
        else if (Camera.main.aspect > 1.5f)
        {
            Screen_16x10.SetActive(true);
        }
        else
        {
            Screen_4x3.SetActive(true);
        }
    }

    public void OnButtonNextClick()
    {
        _currentIndex++;

        if(_currentIndex >= TextList.Count)
        {
            if (ComicsIndex == 1)
            {
                ChangeScreen();
            }
            else
            {
                ExitScene();
            }
        }
        else
        {
            ShowNextText();
        }
    }

    private void ChangeScreen()
    {
        Screen1.SetActive(false);
        Screen2.SetActive(true);
    }

    private void ExitScene()
    {
        Player.I.NextScene= "MetaMap";
        Application.LoadLevel("Loader");
    }

    private void ShowNextText()
    {
        // The index has already been advanced, so index minus one is the text that was showing.
        TextList[_currentIndex - 1].SetActive(false);
        TextList[_currentIndex].SetActive(true);
    }

    private string GetLocalizationString(string key)
    {
        return LocalizationManager.GetLocalizedString(key);
    }

    private void GetLocalizationList(List<string> ResList)
    {
        int n = 0;
        string key = string.Empty;
        string res = "result";

        // Stops at the first key whose lookup returns the key itself, which counts as not found.
        // Keys must therefore be consecutive from 0. With comics_2_0 and comics_2_1 present but
        // comics_2_2 absent, two texts are collected.
        while (key != res)
        {
            key = _key + ComicsIndex + "_" + n.ToString();
            res = GetLocalizationString(key);
            print(key);
            if (key == res)
            {
                return;
            }
            else
            {
                ResList.Add(res);
                n++;
            }
        }
    }
}
