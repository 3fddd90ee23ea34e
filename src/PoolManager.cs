using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Object pool for bullets, effects, drops and suns. Pooled objects are kept inactive under this
/// object, grouped by name, and handed out again by prefab name. A reused object does not run
/// Start again, so callers call it by hand.
/// </summary>
public class PoolManager : MonoBehaviour
{
    public static PoolManager Instance;

    private Dictionary<string, List<GameObject>> poolDic = new Dictionary<string, List<GameObject>>();

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Hands back an inactive pooled object named like the prefab, made active and taken out of
    /// the pool, or a new instance named like the prefab.
    /// </summary>
    public GameObject GetObj(GameObject prefab)
    {
        if (poolDic.TryGetValue(prefab.name, out List<GameObject> list))
        {
            while (list.Count > 0)
            {
                GameObject obj = list[0];
                list.RemoveAt(0);
                // An object destroyed while in the pool is skipped.
                if (obj)
                {
                    obj.transform.SetParent(null);
                    obj.SetActive(true);
                    return obj;
                }
            }
        }
        GameObject newObj = Instantiate(prefab);
        newObj.name = prefab.name;
        return newObj;
    }

    /// <summary>
    /// Deactivates the object and keeps it, under this object, until GetObj asks for its name.
    /// </summary>
    public void Pushobj(GameObject obj)
    {
        obj.SetActive(false);
        obj.transform.SetParent(transform);
        if (!poolDic.ContainsKey(obj.name))
        {
            poolDic.Add(obj.name, new List<GameObject>());
        }
        poolDic[obj.name].Add(obj);
    }

    /// <summary>
    /// Forgets every pooled object. Called before a level or scene is loaded again.
    /// </summary>
    public void Clear()
    {
        poolDic.Clear();
    }
}
