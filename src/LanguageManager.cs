/*
 * Loads key=text pairs once from a text resource and looks up display text by key.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 多语言文字，来自Resources/Language/Chinese.txt，每行一个key=文字
/// </summary>
public class LanguageManager
{
    private Dictionary<string, string> languages = new Dictionary<string, string>();

    public static LanguageManager Instance { get; } = new LanguageManager();

    private LanguageManager()
    {
        foreach (string line in Resources.Load<TextAsset>("Language/Chinese").text.Split('\n'))
        {
            // Splitting only at the first '=' keeps any later '=' in the text. Lines without one
            // are skipped, a repeated key keeps its last text, and Trim also drops a trailing
            // carriage return.
            string[] pair = line.Trim().Split('=', 2);
            if (pair.Length == 2)
            {
                languages[pair[0]] = pair[1];
            }
        }
    }

    /// <summary>
    /// 没有这个key时返回key本身
    /// </summary>
    public string GetLanguageByKey(string key)
    {
        return languages.TryGetValue(key, out string text) ? text : key;
    }
}
