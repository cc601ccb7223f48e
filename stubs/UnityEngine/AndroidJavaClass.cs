// Stands in for Unity's AndroidJavaClass, a Java class reached through JNI. Off Android the only class is
// com.unity3d.player.UnityPlayer, whose static currentActivity carries the T store billing plug-in
// (TStoreBillingHost).
using System;

namespace UnityEngine
{
	public class AndroidJavaClass : IDisposable
	{
		public AndroidJavaClass(string className)
		{
			if (className != "com.unity3d.player.UnityPlayer") throw new Exception("java.lang.ClassNotFoundException: " + className);
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (fieldName != "currentActivity" || typeof(FieldType) != typeof(AndroidJavaObject)) throw new Exception("java.lang.NoSuchFieldError: " + fieldName);
			return (FieldType)(object)new AndroidJavaObject();
		}

		public void Dispose() { }
	}
}
