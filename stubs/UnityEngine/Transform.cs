// Stand-in for the game engine's Transform: local position, rotation and scale under a parent.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		/// <summary>Assigning keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				SetParentRaw(value);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
			}
		}

		internal void SetParentRaw(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			bool was = gameObject.activeInHierarchy;
			parentTransform = value;
			if (value != null)
			{
				value.children.Add(this);
				if (!value.gameObject.inScene) gameObject.inScene = false;
			}
			if (was != gameObject.activeInHierarchy) Player.ActivationChanged(gameObject, !was);
		}

		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		Vector3 ToParent(Vector3 p) { return localPosition + localRotation * Vector3.Scale(localScale, p); }
		Vector3 FromParent(Vector3 p)
		{
			Vector3 q = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
		}
		public Vector3 TransformPoint(Vector3 p) { p = ToParent(p); return parentTransform == null ? p : parentTransform.TransformPoint(p); }
		public Vector3 InverseTransformPoint(Vector3 p) { return FromParent(parentTransform == null ? p : parentTransform.InverseTransformPoint(p)); }

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// The scales are multiplied axis by axis with rotation ignored; Unity derives lossyScale
		/// from the world matrix, so the two differ under a rotated parent with uneven scale.
		/// </summary>
		public Vector3 lossyScale { get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public void Rotate(Vector3 eulers) { localRotation = localRotation * Quaternion.Euler(eulers); }
	}
}
