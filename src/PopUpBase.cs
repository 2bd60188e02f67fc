using UnityEngine;

/// <summary>
/// A pop-up window: MakeIntro shows it and MakeOutro hides it.
/// </summary>
public class PopUpBase : MonoBehaviour
{
	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void MakeIntro()
	{
		base.gameObject.SetActive(true);
	}

	public virtual void MakeOutro()
	{
		base.gameObject.SetActive(false);
	}
}
