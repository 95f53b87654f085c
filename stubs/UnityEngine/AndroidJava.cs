// Stand-in for UnityEngine.AndroidJavaObject and AndroidJavaClass (UnityEngine is not to be had
// here). This is not Android: making one throws, as the callers expect off Android.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		protected AndroidJavaObject() { }

		public T Call<T>(string methodName, params object[] args) { throw new NotSupportedException(); }
		public T GetStatic<T>(string fieldName) { throw new NotSupportedException(); }
		public T CallStatic<T>(string methodName, params object[] args) { throw new NotSupportedException(); }
		public void CallStatic(string methodName, params object[] args) { throw new NotSupportedException(); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			throw new NotSupportedException("AndroidJavaClass " + className + ": not on Android");
		}
	}
}
