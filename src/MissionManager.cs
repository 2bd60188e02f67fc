using System.Collections;
using UnityEngine;

/// <summary>
/// The level's outcome: a failure is marked after a short delay, with its reason.
/// </summary>
public class MissionManager : Singleton<MissionManager>
{
	public float failDelay = 1f;
	public bool levelFailed;
	public FAILREASON failReason;

	public void MakeLevelFailedDelay(FAILREASON pReason)
	{
		base.StartCoroutine(this.LevelFailed(pReason));
	}

	private IEnumerator LevelFailed(FAILREASON pReason)
	{
		yield return new WaitForSeconds(this.failDelay);
		this.failReason = pReason;
		this.levelFailed = true;
	}
}
