/*
 * Loads a CSV string table from streaming assets into an id-to-text dictionary and serves lookups
 * from it. DoAwake starts the LoadingLocalization coroutine. It reads the whole file, splits it
 * into lines and turns each "id,text" row into a display string by applying the file's markup
 * rules. When parsing ends, it makes every LocalizationItem in the scene redo its lookup. Until
 * then, GetLocalizedString returns ids unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System.IO;

namespace TimeManagerEngine
{
public class LocalizationManager : wqGlobalSingletonBehaviour<LocalizationManager>
{
	public string localizationFilesPath = "Localization_{0}/string_table.csv";
	public string localizationRootDirectory = "/Localization_{0}";
	
	/// <summary>
	/// Filled only by LoadingLocalization; keys are ids with every @ removed, values are fully
	/// processed display strings.
	/// </summary>
	private Dictionary<string, string> localization = new Dictionary<string, string>();
    private static string currentLocale = "en";

    /// <summary>
    /// A missing id is returned as-is, so untranslated keys show on screen instead of failing; this
    /// also happens for every id while the table is still loading.
    /// </summary>
    public static string GetLocalizedString(string id)
    {
        if (Instance.localization.ContainsKey(id))
            return Instance.localization[id];
        else 
            return id;
    }

	public override void DoAwake()
	{
		LoadLocalization();
	}

    public static string GetLocale()
    {
        return currentLocale;
    }

    public void LoadLocalization()
    {
        Debug.Log("Application.systemLanguage = " + Application.systemLanguage);

        // Overwrites whatever the field held from the initializer or inspector, so each load reads
        // the same fixed relative path.
        localizationFilesPath = "Localization/string_table.csv";
        StartCoroutine(LoadingLocalization());
    }

	IEnumerator LoadingLocalization()
	{
		// Clearing first lets a reload rebuild the table from scratch; it also means lookups fall
		// back to ids until parsing finishes.
		localization.Clear();
		string id = "";
		string text = "";
		int tempSeparator = 0;

		string sPath = System.IO.Path.Combine(Application.streamingAssetsPath, localizationFilesPath);
		string content = "";

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
            if (!sPath.Contains("string_table.csv"))
            {
                sPath += "/string_table.csv";
            }
		    if (!sPath.Contains("://"))
		    {
		        sPath = "file://" + sPath;
		    }

		    WWW www = new WWW(sPath);
		    yield return www;

		    content = www.text;
		    www.Dispose();

		}
		else
		{
			// Elsewhere the file is read synchronously; if that throws, the exception is logged
			// and the fixed default path is read instead, and an exception from that second read
			// is not caught here.
			try
			{
                if (!sPath.Contains("string_table.csv"))
                {
                    sPath += "/string_table.csv";
                }
				content = System.IO.File.ReadAllText(sPath);
			}
			catch (System.Exception e)
			{
				Debug.Log(e);
				content = System.IO.File.ReadAllText(System.IO.Path.Combine(Application.streamingAssetsPath, "Localization/string_table.csv"));
			}
		}

        // Consumes content one line at a time from the front; a final line with no trailing
        // newline takes whatever remains, which ends the loop.
        while (content.Length > 0)
        {
            tempSeparator = content.IndexOf("\n");
            if (tempSeparator != -1)
            {
                text = content.Substring(0, tempSeparator);
                content = content.Remove(0, tempSeparator+1);
            }
            else
            {
                text = content;
                content = content.Remove(0);
            }

            tempSeparator = text.IndexOf(",");
            
            
            // Only the first comma splits id from text, so texts may contain further commas; lines
            // with no comma or a leading comma, including blank lines, are skipped.
            if (tempSeparator != -1 && tempSeparator != 0)
            {
                id = text.Substring(0, tempSeparator);
                id = id.Replace("@", string.Empty);
                text = text.Remove(0, tempSeparator + 1);
                // Only the first carriage return in the text is removed.
                tempSeparator = text.IndexOf("\r");

                // check windows "\r\n" and "\n"
                if (tempSeparator != -1)
                {
                    text = text.Remove(tempSeparator, 1);
                }

                //replace "" with " (in csv file a quote inside text is written as "")
                text = text.Replace("\"\"", "\"");
                
                // in csv file "<br>" we can not use "\n", and must use "<br>" instead
                text = text.Replace("<br>", "\n");

                //in csv file excel does not work with multiline texts, so use "@" at the start and at the end and the same tag "@" will be added to all next lines
                if (text.StartsWith("@"))
                {
                    // if tags @ are on the same lines - just remove TAGS and do not add them on next line
                    if (text.EndsWith("@"))
                    {
                        text = text.Replace("@", string.Empty);
                    }
                    else
                    {
                        // For a text opened with @ but not closed on its line, everything up to
                        // the next @ in the remaining content is appended and consumed, so those
                        // lines are not parsed as rows. For example, "k,@Hello" followed by
                        // "World@" yields "Hello\nWorld". With no closing @, only the first line
                        // is kept.
                        tempSeparator = content.IndexOf("@");
                        if (tempSeparator != -1)
                        {
                            text += "\n" + content.Substring(0, tempSeparator);
                            content = content.Remove(0, tempSeparator + 1);
                        }
                        text = text.Replace("@", string.Empty);
                    }
                }
                
                //Multiline gradient text - add "^N" color chars to every line.
                int linesCount = 0;
                string preStr = text;
                // A <gradient> tag, 10 characters long, is removed and each line gets a ^N prefix.
                // N starts at 1 or 2 for one- or two-line texts and at 4 for three or more, rising
                // by one per line: "A\nB\nC" becomes "^4A\n^5B\n^6C", while "A\nB" becomes
                // "^2A\n^3B".
                tempSeparator = text.IndexOf("<gradient>");
                
                if (tempSeparator != -1)
                {
                    linesCount = 1;
                    text = text.Remove(tempSeparator, 10);
                    
                    preStr = text;
                    while ((tempSeparator = preStr.IndexOf("\n")) != -1)
                    {
                        linesCount += 1;
                        preStr = preStr.Remove(0, tempSeparator + 1);
                    }
                    
                    int numberOfColoner = linesCount;
                    if (linesCount > 2)
                    {
                        numberOfColoner = 4;
                    }
                    
                    preStr = text;
                    text = "";
                    while ((tempSeparator = preStr.IndexOf("\n")) != -1)
                    {
                        text += "^" + numberOfColoner;
                        text += preStr.Substring(0, tempSeparator + 1);
                        preStr = preStr.Remove(0, tempSeparator + 1);
                        numberOfColoner += 1;
                    }
                    text += "^" + numberOfColoner + preStr;
                }
                
                //add number of color for colorful text (tk2dTextMesh color must be 100% white (255,255,255))
                text = text.Replace("<color0>", "^0");
                // Only color tags 0 through 8 are mapped to ^N codes; any other tag text stays in
                // the string.
                text = text.Replace("<color1>", "^1");
                text = text.Replace("<color2>", "^2");
                text = text.Replace("<color3>", "^3");
                text = text.Replace("<color4>", "^4");
                text = text.Replace("<color5>", "^5");
                text = text.Replace("<color6>", "^6");
                text = text.Replace("<color7>", "^7");
                text = text.Replace("<color8>", "^8");
                
                //localization keys must be unique
                if (!localization.ContainsKey(id))
                {
                    localization.Add(id, text);
                }
                else
                {  
                    Debug.LogWarning("Localization have duplicate key: " + id);
                }
            }
        }

        // Reassigning StringId runs each item's Localize again, refreshing texts set before the
        // table was loaded; FindObjectsOfType returns only active objects.
        foreach (LocalizationItem item in FindObjectsOfType<LocalizationItem>())
            item.StringId = item.StringId;
	}

}
}
