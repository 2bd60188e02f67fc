using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class TutorialManager : Singleton<TutorialManager>
{
	public GameObject maskObject;
	public GameObject maskBG;
	public RectTransform mask;
	Coroutine	toggle;

	System.Action tutorialAction;

	void Start ()
	{
	
	}

	void Update ()
	{
	
	}

	public override void Awake()
	{
		base.Awake();

		// Both mask objects must be assigned in the inspector, or Awake throws here.
		maskObject.SetActive(false);
		maskBG.SetActive(false);
	}

	public void MakeTutorial(Vector2 pPosition, float pDiameter, System.Action pAction)
	{
		maskBG.SetActive(true);
		maskObject.SetActive(true);

		mask.anchoredPosition = pPosition;
		mask.sizeDelta = new Vector2(pDiameter, pDiameter);

		tutorialAction = pAction;

		// Stopping the previous flash first prevents two blink loops toggling the mask out of
		// step.
		if(toggle != null)
		{
			StopCoroutine(toggle);
		}
		toggle = StartCoroutine(ToggleMask());
	}

	/// <summary>
	/// Endless blink: visible 0.4 s, hidden 0.2 s; only StopCoroutine ends it.
	/// </summary>
	IEnumerator ToggleMask()
	{
		while (true)
		{
			yield return new WaitForSeconds(.4f);
			maskObject.SetActive(false);
			yield return new WaitForSeconds(.2f);
			maskObject.SetActive(true);
		}
	}

	public void TutorialClick()
	{
		// Cleared before running so a second click cannot repeat the action, and the action runs
		// after the mask is hidden so that it may chain the next step with MakeTutorial.
		System.Action action = tutorialAction;
		tutorialAction = null;
		
		if(toggle != null)
		{
			StopCoroutine(toggle);
		}

		maskObject.SetActive(false);
		maskBG.SetActive(false);

		if(action != null)
		{
			action();
		}
	}
}
