/*
 * Recycles instances of one prefab. GetObject pops an inactive instance, or creates a new one and
 * tags it with a PooledObject that points back to this pool. ReturnObject deactivates instances
 * tagged for this pool, parks them under the pool's transform and stacks them. Any other object is
 * destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SimpleObjectPool : MonoBehaviour
{
    public GameObject prefab;    
    private Stack<GameObject> inactiveInstances = new Stack<GameObject>();
    public GameObject GetObject()
    {        
        GameObject spawnedGameObject; 
        if (inactiveInstances.Count > 0)
        {            
            spawnedGameObject = inactiveInstances.Pop();
        }
        else
        {            
            spawnedGameObject = GameObject.Instantiate(prefab);
            PooledObject pooledObject = spawnedGameObject.AddComponent<PooledObject>();
            pooledObject.pool = this;
        }
        // Detaches the object and resets its scale, so the caller receives it at the prefab's
        // scale before reparenting.
        spawnedGameObject.transform.SetParent(null);
        spawnedGameObject.transform.localScale = prefab.transform.localScale;        
        spawnedGameObject.SetActive(true);
        return spawnedGameObject;
    }

    public void ReturnObject(GameObject toReturn)
    {
        PooledObject pooledObject = toReturn.GetComponent<PooledObject>();
        if (pooledObject != null && pooledObject.pool == this)
        {
            // Reparenting takes the object out of its old parent's children, which
            // ShopScrollList.RemoveButtons depends on.
            toReturn.transform.SetParent(transform);
            toReturn.SetActive(false);
            inactiveInstances.Push(toReturn);
        }
        else
        {
            Debug.LogWarning(toReturn.name + " was returned to a pool it wasn't spawned from! Destroying.");
            Destroy(toReturn);
        }
    }
}

/// <summary>
/// Marker that records which pool created an instance.
/// </summary>
public class PooledObject : MonoBehaviour
{
    public SimpleObjectPool pool;    
}
