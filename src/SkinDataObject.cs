/*
 * Holds the skin list from JSON and exposes it to the shared shop logic, with lookups and an
 * unlocked-skin count.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 所有皮肤的数据
/// </summary>
public class SkinDataObject : ShopDataObject
{
    public List<SkinData> skinDataList;

    protected override IEnumerable<ShopItemData> DataList
    {
        get { return skinDataList; }
    }

    public List<SkinData> GetSkinDataList()
    {
        return skinDataList;
    }

    public SkinData GetSkinDataById(int id)
    {
        return skinDataList.Find(data => data.id == id);
    }

    public void SetSkinUnlockSta(int id, bool isUnlock)
    {
        SetUnlockSta(id, isUnlock);
    }

    public int GetUnlockSkinNum()
    {
        // Counts both saved and default unlocks, so skins unlocked in the JSON count toward the
        // achievement.
        return skinDataList.Count(data => GetUnlockSta(data.id));
    }
}
