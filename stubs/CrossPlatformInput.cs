// Stand-in of the CrossPlatformInput standard asset (UnityStandardAssets.CrossPlatformInput),
// written from the game's calls: named virtual buttons and axes, and the touch stick that sets them.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		private static readonly HashSet<string> pressed = new HashSet<string>();
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static void SetButtonDown(string pName)
		{
			pressed.Add(pName);
		}

		public static void SetButtonUp(string pName)
		{
			pressed.Remove(pName);
		}

		public static bool GetButton(string pName)
		{
			return pressed.Contains(pName);
		}

		internal static void SetAxis(string pName, float pValue)
		{
			axes[pName] = pValue;
		}

		public static float GetAxis(string pName)
		{
			float value;
			return axes.TryGetValue(pName, out value) ? value : 0f;
		}
	}

	/// <summary>
	/// Moves toward the pointer, at most movementRange from where it started, and sets the
	/// "Horizontal" and "Vertical" axes to that offset over the range.
	/// </summary>
	public class Joystick : MonoBehaviour
	{
		public float movementRange = 100f;
		private Vector3 startPosition;

		private void Start()
		{
			this.startPosition = base.transform.position;
		}

		public void OnDragSet(PointerEventData pData)
		{
			Vector3 offset = new Vector3(pData.position.x, pData.position.y, this.startPosition.z) - this.startPosition;
			if (offset.magnitude > this.movementRange)
			{
				offset = offset.normalized * this.movementRange;
			}
			base.transform.position = this.startPosition + offset;
			CrossPlatformInputManager.SetAxis("Horizontal", offset.x / this.movementRange);
			CrossPlatformInputManager.SetAxis("Vertical", offset.y / this.movementRange);
		}

		public void OnPointerUpSet()
		{
			base.transform.position = this.startPosition;
			CrossPlatformInputManager.SetAxis("Horizontal", 0f);
			CrossPlatformInputManager.SetAxis("Vertical", 0f);
		}
	}
}
