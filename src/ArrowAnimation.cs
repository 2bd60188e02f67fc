/*
 * Plays a short bounce on a UI arrow and then hides it. MakeAnimation moves the arrow's anchored Y
 * from 50 down to 25 and back within 0.75 seconds, and disabling cancels any tweens still pending.
 */
using UnityEngine;

public class ArrowAnimation : MonoBehaviour {

    UnityEngine.UI.Image image;

    public void Awake()
    {
        image = GetComponent<UnityEngine.UI.Image>();

        // Arrows in world 5 and later are dimmed to three-quarter grey.
        if(GameManager.Instance().currentWorld >= 5)
        {
            image.color = new Color(3f / 4f, 3f / 4f, 3f / 4f, 1);
        }
    }

    void OnEnable()
    {
    }

    public void MakeAnimation()
    {
        // Snaps to the start height first, so a replay does not begin from wherever the last one
        // stopped.
        SetPopUpMissionPosition(50);

        LeanTween.value(gameObject, SetPopUpMissionPosition, 50, 25, .5f).setEase(LeanTweenType.easeOutSine);
        // The 0.5 s delay starts the return tween as the first one ends.
        LeanTween.value(gameObject, SetPopUpMissionPosition, 25, 50, .25f).setEase(LeanTweenType.easeOutSine).setDelay(.5f);

        // 0.75 s is the 0.5 s down plus the 0.25 s back up.
        LeanTween.delayedCall(.75f, DisableSelf);
    }

    void OnDisable()
    {
        // Cancelling here stops tweens from still moving an arrow that is hidden early.
        LeanTween.cancel(gameObject);
    }

    void Start ()
    {
	}
	
	void Update ()
    {
    }

    void SetAlpha()
    {
    }

	void SetPopUpMissionPosition(float pY)
	{
		gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, pY);
	}

	void DisableSelf()
	{
		gameObject.SetActive(false);
	}
}
