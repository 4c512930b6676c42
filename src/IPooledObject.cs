/*
 * Declares a single hook, OnObjectSpawn, for objects that are handed out by a pool.
 */
using UnityEngine;

public interface IPooledObject {
	void OnObjectSpawn ();
}
