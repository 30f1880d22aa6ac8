/*
 * Shared base for the skin and trail data objects. Subclasses supply their item list, while the
 * unlock state and current selection are saved in PlayerPrefs under keys prefixed with the
 * concrete class name, so skins and trails do not collide.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 皮肤和特效数据共用的解锁状态和正在使用的id，存于PlayerPrefs
/// </summary>
public abstract class ShopDataObject : ScriptableObject
{
    protected abstract IEnumerable<ShopItemData> DataList { get; }

    public bool GetUnlockSta(int id)
    {
        // The JSON's isUnlock is only the default, and a saved key overrides it. An unknown id
        // makes First throw.
        bool isUnlock = DataList.First(data => data.id == id).isUnlock;
        return PlayerPrefs.GetInt(GetType().Name + "_UNLOCK_" + id, isUnlock ? 1 : 0) == 1;
    }

    public void SetUnlockSta(int id, bool isUnlock)
    {
        PlayerPrefs.SetInt(GetType().Name + "_UNLOCK_" + id, isUnlock ? 1 : 0);
    }

    /// <summary>
    /// 正在使用的id，默认为第一个
    /// </summary>
    public int CurUseId
    {
        get { return PlayerPrefs.GetInt(GetType().Name + "_CUR_USE", DataList.First().id); }
        set { PlayerPrefs.SetInt(GetType().Name + "_CUR_USE", value); }
    }
}
