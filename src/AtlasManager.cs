/*
 * Caches sprites loaded from Resources under Atlas/atlasName/spriteName, keyed by that full path.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 图集管理：按图集和图片名取图片，每张只加载一次
/// </summary>
public class AtlasManager
{
    private Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    public static AtlasManager Instance { get; } = new AtlasManager();

    private AtlasManager()
    {
    }

    public Sprite GetSpriteByName(string atlasName, string spriteName)
    {
        string path = "Atlas/" + atlasName + "/" + spriteName;
        if (!sprites.ContainsKey(path))
        {
            // A missing sprite is cached as null too, so later calls do not retry the load.
            sprites.Add(path, Resources.Load<Sprite>(path));
        }

        return sprites[path];
    }
}
