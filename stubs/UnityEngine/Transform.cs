// Stand-in for Unity's Transform: parent and children, world and local pose, with real vector and
// quaternion maths. Find makes a child path that no object has yet, as the unwritten scene would
// hold it.
namespace UnityEngine
{
	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component
	{
		internal Transform _parent;
		internal readonly System.Collections.Generic.List<Transform> _children = new System.Collections.Generic.List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent => _parent;

		public int childCount => _children.Count;

		public Transform GetChild(int index)
		{
			return _children[index];
		}

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public Vector3 forward => rotation * Vector3.forward;

		public Vector3 up => rotation * Vector3.up;

		public void Translate(Vector3 translation)
		{
			Translate(translation, Space.Self);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.World ? translation : rotation * translation;
		}

		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers);
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * point;
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				// Unity's Find returns null for a missing child; this one creates and attaches it.
				Transform next = t._children.Find(c => c.name == part);
				if (next == null)
				{
					next = new GameObject(part).transform;
					next._parent = t;
					t._children.Add(next);
				}
				t = next;
			}
			return t;
		}
	}
}
