using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum Couleur {Red, Blue, Green, Purple};

#region Object Pooler Advanced Class

public class ObjectPooler: MonoBehaviour {
	[System.Serializable]
	public class Pool {
		public string tag;
		public GameObject prefab;
		public int size;
		public List<GameObject> pooledObjects;
	}

	// singleton pattern
	public static ObjectPooler Instance;

	public List<Pool> pools;
	public Dictionary <string, Queue<GameObject>> poolDictionnary;

	/// <summary>
	/// Must run before any spawn; a duplicate pool tag makes Dictionary.Add throw.
	/// </summary>
	public void Initialize()
	{
		poolDictionnary = new Dictionary<string, Queue<GameObject>> ();
		Instance = this;

		foreach (Pool pool in pools)
		{
			Queue<GameObject> objectPool = new Queue<GameObject> ();
			for (int i = 0; i < pool.size; i++)
			{
				GameObject obj = Instantiate (pool.prefab);
				obj.SetActive (false);
				objectPool.Enqueue (obj);
				pool.pooledObjects.Add (obj);
			}

			poolDictionnary.Add (pool.tag, objectPool);
		}
	}

	public GameObject SpawnFromPool(string tag, Vector3 position, Quaternion rotation)
	{
		if (!poolDictionnary.ContainsKey (tag))
		{
			Debug.LogWarning ("Can't find " + tag + " in poolDictionnary");
			return null;
		}

		// Objects are reused round-robin: once all are out, the oldest is pulled back even if
		// still showing. A pool of size 0 throws here.
		GameObject objectToSpawn = poolDictionnary [tag].Dequeue();
		objectToSpawn.SetActive (true);
		objectToSpawn.transform.position = position;
		objectToSpawn.transform.rotation = rotation;

		IPooledObject pooledObj = objectToSpawn.GetComponent<IPooledObject> ();
		if (pooledObj != null)
		{
			pooledObj.OnObjectSpawn ();
		}
			

		poolDictionnary [tag].Enqueue (objectToSpawn);

		return objectToSpawn;
	}
}

#endregion
