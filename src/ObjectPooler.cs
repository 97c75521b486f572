using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Responsible for holding a pool of objects of a particular "type". These objects are
/// referred to as "prefabs" within Unity. Sometimes the prefabs are prebuilt in the scene
/// and other times they are built during the game. This behavior is responsible for both
/// models.
/// </summary>
public class ObjectPooler : MonoBehaviour
{
    /// <summary>
    /// Object we want to build the pooled objects from.
    /// </summary>
    public GameObject pooledObject;

    /// <summary>
    /// Number of objects we're going to pre-build at game start.
    /// </summary>
    public int pooledAmount = 5;

    /// <summary>
    /// Flag to determine if the pools should be able to grow dynamically when it runs out of
    /// pre-built objects.
    /// </summary>
    public bool willGrow = true;

    /// <summary>
    /// Holder for all the items we've pre-allocated
    /// </summary>
    List<GameObject> pooledObjects = new List<GameObject>();
    
    /// <summary>
    /// Exposes the live list itself, so changes made by callers affect the pool.
    /// </summary>
    public List<GameObject> Pooler
    {
        get
        {
            return pooledObjects;
        }
    }

    #region MonoBehaviour Functions

    void Awake()
    {
        // Prebuilding in Awake makes objects available to other scripts from Start onward.
        BuildPooler();
    }

    #endregion

    #region Pooler Functions

    /// <summary>
    /// Build the pool of inactive objects.
    /// </summary>
    void BuildPooler()
    {
        for (int i = 0; i < pooledAmount; i++)
        {
            // Instances are created at the scene root, not under this pooler.
            GameObject obj = Instantiate(pooledObject);
            obj.SetActive(false);

            pooledObjects.Add(obj);
        }
    }

    /// <summary>
    /// Returns the next available object in the list.
    /// </summary>
    /// <returns>The next available object in the pool.</returns>
    public GameObject GetPooledObject()
    {
        for (int index = 0; index < pooledObjects.Count; index++)
        {
            // A destroyed entry stops the search and returns null even when later entries are
            // free.
            if (pooledObjects[index] == null)
                return null;

            // Free means inactive in the hierarchy, so an object under an inactive parent also
            // counts as free.
            if (!pooledObjects[index].activeInHierarchy)
            {
                return pooledObjects[index];
            }
        }

        if (willGrow)
        {
            // A grown instance is returned active and is never deactivated here. Callers treat it
            // as already in use.
            GameObject obj = Instantiate(pooledObject);
            pooledObjects.Add(obj);

            return obj;
        }

        // With willGrow off and every entry in use, callers get null.
        return null;
    }

    #endregion Pooler Functions
}
