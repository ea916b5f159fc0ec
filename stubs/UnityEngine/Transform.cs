// Stand-in for the Unity engine's Transform (not Unity's code): position and rotation in a
// parent chain. Scale is kept but not applied to children.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform mParent;

		/// <summary>
		/// Keeps the world position and rotation, as Unity's parent setter does.
		/// </summary>
		public Transform parent {
			get { return mParent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if(mParent) mParent.children.Remove(this);
				mParent = value;
				if(value) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return mParent ? mParent.position + mParent.rotation * localPosition : localPosition; }
			set { localPosition = mParent ? Quaternion.Inverse(mParent.rotation) * (value - mParent.position) : value; }
		}

		public Quaternion rotation {
			get { return mParent ? mParent.rotation * localRotation : localRotation; }
			set { localRotation = mParent ? Quaternion.Inverse(mParent.rotation) * value : value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 InverseTransformDirection(Vector3 direction){
			return Quaternion.Inverse(rotation) * direction;
		}

		public Transform GetChild(int index){
			return children[index];
		}
	}
}
