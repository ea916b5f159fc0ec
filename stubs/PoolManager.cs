// Stand-in for the pool manager library (not its code): a pool is made on first use, and Spawn
// makes a new object of the prefab's name at the position.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager {
	public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
}

public class SpawnPoolsDict {
	Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

	public SpawnPool this[string poolName] {
		get {
			if(!pools.ContainsKey(poolName)) pools[poolName] = new SpawnPool();
			return pools[poolName];
		}
	}
}

public class SpawnPool {
	public Transform Spawn(string prefabName, Vector3 pos){
		Transform t = new GameObject(prefabName).transform;
		t.position = pos;
		return t;
	}
}
