// Stand-in of the PoolManager plug-in (PathologicalGames), written from the game's calls: a pool
// spawns a new active object named after the prefab, a blank placeholder, since the art is missing.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		private readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();

		public SpawnPool this[string pPoolName]
		{
			get
			{
				if (!this.pools.ContainsKey(pPoolName))
				{
					this.pools[pPoolName] = new SpawnPool();
				}
				return this.pools[pPoolName];
			}
		}
	}

	public class SpawnPool
	{
		public Transform Spawn(string pPrefabName)
		{
			return new GameObject(pPrefabName).transform;
		}
	}
}
