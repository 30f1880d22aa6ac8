/*
 * Looks up reward items by id; an unknown id gives null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 所有奖励物品的数据
/// </summary>
public class AllTypeObject : ScriptableObject
{
    public List<ObjectDatas> objectDataList;

    public ObjectDatas GetObjectDataById(int id)
    {
        return objectDataList.Find(data => data.id == id);
    }
}
