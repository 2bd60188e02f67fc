/*
 * Builds a centred row of child objects under a container, one per character of a cleaned-up text,
 * clearing the old row first.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;

public class SignBase : MonoBehaviour
{
	public string text;
	public GameObject container;
	private float elementWidth = 1f;

	public void UpdateText()
	{
		if (this.text == string.Empty || this.text == null)
		{
			this.ClearContainer();
			return;
		}
		// The cleaned text is written back: upper case, zero as letter O, and anything outside A–Z
		// and 0–9 removed.
		this.text = this.text.ToUpper();
		this.text = this.text.Replace("0", "O");
		this.text = Regex.Replace(this.text, "[^A-Z0-9]", string.Empty);
		this.ClearContainer();
		// Three letters of width 1 give span 2 and offsets -1, 0 and 1.
		float span = this.elementWidth * this.text.Length - this.elementWidth;
		float xOffset = -span / 2f;
		for (int i = 0; i < this.text.Length; i++)
		{
			this.CreateLetter(xOffset, this.text[i]);
			xOffset += this.elementWidth;
		}
	}

	/// <summary>
	/// The letter's art is missing, so each letter is a blank child named after it.
	/// </summary>
	private void CreateLetter(float pXOffset, char pLetter)
	{
		GameObject letter = new GameObject(pLetter.ToString());
		letter.transform.SetParent(this.container.transform);
		letter.transform.localPosition = new Vector3(pXOffset, 0f, 0f);
		letter.transform.localRotation = Quaternion.identity;
	}

	private void ClearContainer()
	{
		// Going from the last child keeps indices valid as each is destroyed at once.
		for (int i = this.container.transform.childCount - 1; i >= 0; i--)
		{
			UnityEngine.Object.DestroyImmediate(this.container.transform.GetChild(i).gameObject);
		}
	}
}
