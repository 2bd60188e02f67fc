// Stand-in of the Unity engine (its physics), plain: bodies move by their velocity and turning
// speed, joints keep what they are given (there is no joint solver), and queries test box colliders
// as axis-aligned boxes. Only the members that the game's scripts call; see README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;
		public Vector3 centerOfMass;
		internal Vector3 angularVelocity;
		private bool placed;

		/// <summary>
		/// Places the body at once; its velocity is that of the move, for this frame.
		/// </summary>
		public void MovePosition(Vector3 pPosition)
		{
			this.velocity = Time.deltaTime > 0f ? (pPosition - base.transform.position) / Time.deltaTime : Vector3.zero;
			base.transform.position = pPosition;
			this.placed = true;
		}

		public void MoveRotation(Quaternion pRotation)
		{
			base.transform.rotation = pRotation;
			this.placed = true;
		}

		/// <summary>
		/// Bodies never sleep here, so there is nothing to wake.
		/// </summary>
		public void WakeUp()
		{
		}

		public void AddForceAtPosition(Vector3 pForce, Vector3 pPosition, ForceMode pMode)
		{
			Vector3 arm = pPosition - (base.transform.position + base.transform.rotation * this.centerOfMass);
			this.velocity += pForce / this.mass * Time.deltaTime;
			this.angularVelocity += Vector3.Cross(arm, pForce) / this.mass * Time.deltaTime;
		}

		public void AddRelativeTorque(float pX, float pY, float pZ, ForceMode pMode)
		{
			this.angularVelocity += base.transform.rotation * new Vector3(pX, pY, pZ) / this.mass * Time.deltaTime;
		}

		/// <summary>
		/// A body that its script placed this frame stays there, at rest; any other moves and turns.
		/// </summary>
		internal void Simulate(float pDeltaTime)
		{
			if (this.placed)
			{
				this.placed = false;
				this.velocity = Vector3.zero;
				this.angularVelocity = Vector3.zero;
				return;
			}
			base.transform.position += this.velocity * pDeltaTime;
			float degrees = this.angularVelocity.magnitude * pDeltaTime * 180f / (float)Math.PI;
			if (degrees > 0f)
			{
				base.transform.rotation = Quaternion.AngleAxis(degrees, this.angularVelocity) * base.transform.rotation;
			}
		}
	}

	public struct JointMotor
	{
		public float targetVelocity;
	}

	public struct JointLimits
	{
		public float min;
		public float max;
	}

	public class HingeJoint : Component
	{
		public JointMotor motor;
		public JointLimits limits;
	}

	public class ConfigurableJoint : Component
	{
		public Quaternion targetRotation = Quaternion.identity;
	}

	public class Collider : Component
	{
		/// <summary>
		/// The body on this object or on its nearest parent.
		/// </summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform current = base.transform; current != null; current = current.parent)
				{
					Rigidbody body = current.GetComponent<Rigidbody>();
					if (body != null)
					{
						return body;
					}
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public struct LayerMask
	{
		public int value;
		private static readonly Dictionary<string, int> layers = new Dictionary<string, int> { { "Default", 0 } };

		public static implicit operator int(LayerMask pMask)
		{
			return pMask.value;
		}

		public static implicit operator LayerMask(int pValue)
		{
			return new LayerMask { value = pValue };
		}

		/// <summary>
		/// "Default" is 0; each other name gets a layer of its own from 8 on.
		/// </summary>
		public static int NameToLayer(string pLayerName)
		{
			int layer;
			if (!layers.TryGetValue(pLayerName, out layer))
			{
				layer = layers.Count + 7;
				layers[pLayerName] = layer;
			}
			return layer;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 pOrigin, Vector3 pDirection, out RaycastHit pHitInfo, float pMaxDistance, int pLayerMask)
		{
			pHitInfo = new RaycastHit();
			Vector3 direction = pDirection.normalized;
			float nearest = pMaxDistance;
			foreach (BoxCollider box in Boxes(pLayerMask))
			{
				float near = 0f;
				float far = nearest;
				for (int i = 0; i < 3; i++)
				{
					float origin = Axis(pOrigin, i);
					float step = Axis(direction, i);
					float min = Axis(Min(box), i);
					float max = min + Axis(box.size, i);
					if (Math.Abs(step) < 1E-06f)
					{
						far = origin < min || origin > max ? -1f : far;
						continue;
					}
					float t1 = (min - origin) / step;
					float t2 = (max - origin) / step;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far)
				{
					nearest = near;
					pHitInfo.collider = box;
				}
			}
			return pHitInfo.collider != null;
		}

		/// <summary>
		/// The distance from the segment to a box is convex along it, so a ternary search finds its least.
		/// </summary>
		public static bool CheckCapsule(Vector3 pStart, Vector3 pEnd, float pRadius, int pLayerMask)
		{
			foreach (BoxCollider box in Boxes(pLayerMask))
			{
				float low = 0f;
				float high = 1f;
				for (int i = 0; i < 40; i++)
				{
					float a = low + (high - low) / 3f;
					float b = high - (high - low) / 3f;
					if (Outside(box, pStart + (pEnd - pStart) * a) <= Outside(box, pStart + (pEnd - pStart) * b))
					{
						high = b;
					}
					else
					{
						low = a;
					}
				}
				if (Outside(box, pStart + (pEnd - pStart) * low) <= pRadius)
				{
					return true;
				}
			}
			return false;
		}

		private static List<BoxCollider> Boxes(int pLayerMask)
		{
			return new List<BoxCollider>(Object.FindObjectsOfType<BoxCollider>()).FindAll(pBox => (pLayerMask & (1 << pBox.gameObject.layer)) != 0);
		}

		private static Vector3 Min(BoxCollider pBox)
		{
			return pBox.transform.position + pBox.center - pBox.size / 2f;
		}

		private static float Outside(BoxCollider pBox, Vector3 pPoint)
		{
			Vector3 min = Min(pBox);
			Vector3 max = min + pBox.size;
			Vector3 outside = new Vector3(Math.Max(Math.Max(min.x - pPoint.x, pPoint.x - max.x), 0f), Math.Max(Math.Max(min.y - pPoint.y, pPoint.y - max.y), 0f), Math.Max(Math.Max(min.z - pPoint.z, pPoint.z - max.z), 0f));
			return outside.magnitude;
		}

		private static float Axis(Vector3 pVector, int pIndex)
		{
			return pIndex == 0 ? pVector.x : (pIndex == 1 ? pVector.y : pVector.z);
		}
	}
}
