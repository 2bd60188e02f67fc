/*
 * Outside play mode, keeps the start transform at this object's position each editor Update.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PlatformSyncStart : MonoBehaviour
{
	public Transform start;

	private void Start()
	{
	}

	private void Update()
	{
		if (!Application.isPlaying && this.start != null)
		{
			this.start.position = base.transform.position;
		}
	}
}
