/*
 * Holds the trail list from JSON and exposes it to the shared shop logic, with lookup by id and an
 * unlock setter.
 */
using System.Collections.Generic;

/// <summary>
/// 所有特效的数据
/// </summary>
public class TrailDataObject : ShopDataObject
{
    public List<TrailData> trailDataList;

    protected override IEnumerable<ShopItemData> DataList
    {
        get { return trailDataList; }
    }

    public List<TrailData> GetTrailDataList()
    {
        return trailDataList;
    }

    public TrailData GetTrailDataById(int id)
    {
        return trailDataList.Find(data => data.id == id);
    }

    public void SetTrailUnlockSta(int id, bool isUnlock)
    {
        SetUnlockSta(id, isUnlock);
    }
}
