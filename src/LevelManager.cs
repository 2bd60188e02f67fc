using UnityEngine;

/// <summary>
/// The level's settings: selfMovingLayerMask holds the layers that block self-moving creatures.
/// </summary>
public class LevelManager : Singleton<LevelManager>
{
	public LayerMask selfMovingLayerMask;
}
