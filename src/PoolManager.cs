/*
 * Reuses effect objects by name. Spawn activates an inactive pooled object of that name at the
 * given position, and makes and pools a new one only when none is free. ResetAll hides every
 * pooled object for reuse, and DestroyAll removes them and empties the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class PoolManager
{
    private List<GameObject> pool = new List<GameObject>();

    public GameObject Spawn3D(string name, Vector3 position)
    {
        var obj = pool.Find(o => o.name == name && !o.activeSelf);
        if (obj == null)
        {
            // The effect's art is missing: a blank object stands in for it.
            obj = new GameObject(name);
            pool.Add(obj);
        }

        obj.transform.position = position;
        obj.SetActive(true);
        return obj;
    }

    public void ResetAll()
    {
        foreach (var obj in pool)
        {
            obj.SetActive(false);
        }
    }

    public void DestroyAll()
    {
        foreach (var obj in pool)
        {
            Object.Destroy(obj);
        }
        pool.Clear();
    }
}
