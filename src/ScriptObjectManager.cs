/*
 * Creates each data object by class name on first request, fills it from the same-named JSON under
 * ScriptObjects, and caches it. Every later call gets the same instance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 数据对象管理：按类名创建数据对象，内容来自Resources/ScriptObjects下的同名json
/// </summary>
public class ScriptObjectManager
{
    private Dictionary<string, ScriptableObject> scriptObjects = new Dictionary<string, ScriptableObject>();

    public static ScriptObjectManager Instance { get; } = new ScriptObjectManager();

    private ScriptObjectManager()
    {
    }

    /// <summary>
    /// 第一次调用时创建并填入数据，之后返回同一个对象
    /// </summary>
    public ScriptableObject GetScriptObjectByName(string name)
    {
        if (!scriptObjects.TryGetValue(name, out ScriptableObject scriptObject))
        {
            // The name must match both a ScriptableObject subclass and its JSON file name.
            scriptObject = ScriptableObject.CreateInstance(name);
            JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("ScriptObjects/" + name).text, scriptObject);
            scriptObjects.Add(name, scriptObject);
        }

        return scriptObject;
    }
}
