// Stand-in for Unity's Android bridge. The phone's activity writes each call as a log line; the
// phone answers nothing, so a purchase asked of it is never paid.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string _name;

		public AndroidJavaObject(string name)
		{
			_name = name;
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log(_name + "." + methodName + "(" + string.Join(", ", args) + ")");
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(fieldName);
		}
	}
}
