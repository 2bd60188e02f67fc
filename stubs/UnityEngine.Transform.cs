// Stand-in of the Unity engine (its transforms): a hierarchy of positions and rotations, with no
// scale. Only the members that the game's scripts and the other stand-ins call; see README.md.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return this.parentTransform; }
		}

		/// <summary>
		/// Keeps the world position and rotation, as Unity does.
		/// </summary>
		public void SetParent(Transform pParent)
		{
			Vector3 worldPosition = this.position;
			Quaternion worldRotation = this.rotation;
			if (this.parentTransform != null)
			{
				this.parentTransform.children.Remove(this);
			}
			this.parentTransform = pParent;
			if (pParent != null)
			{
				pParent.children.Add(this);
			}
			this.position = worldPosition;
			this.rotation = worldRotation;
		}

		public int childCount
		{
			get { return this.children.Count; }
		}

		public Transform GetChild(int pIndex)
		{
			return this.children[pIndex];
		}

		public Vector3 position
		{
			get { return this.parentTransform == null ? this.localPosition : this.parentTransform.position + this.parentTransform.rotation * this.localPosition; }
			set { this.localPosition = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * (value - this.parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return this.parentTransform == null ? this.localRotation : this.parentTransform.rotation * this.localRotation; }
			set { this.localRotation = this.parentTransform == null ? value : Quaternion.Inverse(this.parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return this.rotation.eulerAngles; }
		}

		public Vector3 localEulerAngles
		{
			get { return this.localRotation.eulerAngles; }
			set { this.localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return this.rotation * Vector3.forward; }
		}

		public Vector3 up
		{
			get { return this.rotation * Vector3.up; }
		}

		public void LookAt(Vector3 pWorldPosition)
		{
			this.rotation = Quaternion.LookRotation(pWorldPosition - this.position);
		}
	}

	/// <summary>
	/// A UI object's transform: added with AddComponent, it takes the place of the plain Transform.
	/// </summary>
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}
}
