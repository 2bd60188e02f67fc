// Stand-in of the LeanTween plug-in, written from the game's calls. Tweens advance with the engine's
// frames from an Update of their own, as the plug-in runs in Unity, calling back the eased value.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The plug-in has many more ease types; Advance eases easeOutSine along a quarter sine and treats
/// every other value as linear.
/// </summary>
public enum LeanTweenType
{
	linear,
	easeOutSine
}

public class LTDescr
{
	internal GameObject target;
	internal Action<float> onValue;
	internal Action onComplete;
	internal float from;
	internal float to;
	internal float time;
	internal float delay;
	internal float passed;
	internal LeanTweenType ease;

	public LTDescr setEase(LeanTweenType pEase)
	{
		this.ease = pEase;
		return this;
	}

	public LTDescr setDelay(float pDelay)
	{
		this.delay = pDelay;
		return this;
	}

	/// <summary>
	/// Advances the tween; true once it is done.
	/// </summary>
	internal bool Advance(float pDeltaTime)
	{
		this.passed += pDeltaTime;
		if (this.passed < this.delay)
		{
			return false;
		}
		float t = this.time > 0f ? Math.Min((this.passed - this.delay) / this.time, 1f) : 1f;
		if (this.onValue != null)
		{
			float eased = this.ease == LeanTweenType.easeOutSine ? (float)Math.Sin(t * Math.PI / 2.0) : t;
			this.onValue(this.from + (this.to - this.from) * eased);
		}
		if (t >= 1f && this.onComplete != null)
		{
			this.onComplete();
		}
		return t >= 1f;
	}
}

public class LeanTween : MonoBehaviour
{
	private static LeanTween runner;
	private readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr value(GameObject pGameObject, Action<float> pCallback, float pFrom, float pTo, float pTime)
	{
		return Add(new LTDescr { target = pGameObject, onValue = pCallback, from = pFrom, to = pTo, time = pTime });
	}

	public static LTDescr delayedCall(float pDelayTime, Action pCallback)
	{
		return Add(new LTDescr { onComplete = pCallback, delay = pDelayTime });
	}

	public static void cancel(GameObject pGameObject)
	{
		if (runner != null)
		{
			runner.tweens.RemoveAll(pTween => ReferenceEquals(pTween.target, pGameObject));
		}
	}

	private static LTDescr Add(LTDescr pTween)
	{
		if (runner == null)
		{
			runner = new GameObject("LeanTween").AddComponent<LeanTween>();
		}
		runner.tweens.Add(pTween);
		return pTween;
	}

	private void Update()
	{
		foreach (LTDescr tween in this.tweens.ToArray())
		{
			if (this.tweens.Contains(tween) && tween.Advance(Time.deltaTime))
			{
				this.tweens.Remove(tween);
			}
		}
	}
}
