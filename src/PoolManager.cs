using UnityEngine;

/// <summary>
/// Holds a single static SpawnPoolsDict that is shared by all callers.
/// </summary>
public static class PoolManager {
	public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	
}
