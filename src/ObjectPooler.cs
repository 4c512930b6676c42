/*
 * Keeps pools of reusable objects by tag. Start instantiates each pool's prefab size times as
 * inactive children. SpawnFromPool activates the front object, places it, calls its IPooledObject
 * hook and puts it at the back, so objects are reused in turn. Instance is set in Awake; the
 * dictionary exists only after Start.
 */
using UnityEngine;
using System.Collections.Generic;

public enum Couleur {Red, Blue, Green, Purple};

public class ObjectPooler : MonoBehaviour {

    public static ObjectPooler Instance;

    [System.Serializable]
    public class Pool
    {
        public string tag;
        public GameObject prefab;
        public int size;
    }

    public List<Pool> pools;
    public Dictionary<string, Queue<GameObject>> poolDictionary;

	private void Awake () {
        Instance = this;
	}

    private void Start() {
        poolDictionary = new Dictionary<string, Queue<GameObject>>();

        foreach (Pool pool in pools)
        {
            Queue<GameObject> objectpool = new Queue<GameObject>();

            for (int i = 0; i < pool.size; i++)
            {
                GameObject obj = Instantiate(pool.prefab);
                obj.transform.parent = transform;
                obj.SetActive(false);
                objectpool.Enqueue(obj);
            }

            // A repeated tag makes Dictionary.Add throw.
            poolDictionary.Add(pool.tag, objectpool);
        }
    }

    public GameObject SpawnFromPool(string tag, Vector3 position, Quaternion rotation)
    {
        if (!poolDictionary.ContainsKey(tag))
        {
            print("Pool with tag " + tag + " doens't exist");
            return null;
        }

        // A pool of size 0 has an empty queue, and Dequeue then throws.
        GameObject objectToSpawn = poolDictionary[tag].Dequeue();

        objectToSpawn.SetActive(true);
        objectToSpawn.transform.position = position;
        objectToSpawn.transform.rotation = rotation;
       
        if (objectToSpawn.GetComponent<IPooledObject>() != null)
        {
            objectToSpawn.GetComponent<IPooledObject>().OnObjectSpawn();
        }
        poolDictionary[tag].Enqueue(objectToSpawn);

        return objectToSpawn;
    }

    public void Recycle(string tag, GameObject go)
    {
        // The tag must already exist, since the indexer throws for an unknown one.
        poolDictionary[tag].Enqueue(go);
    }
}
