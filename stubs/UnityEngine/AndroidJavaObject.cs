// Stands in for Unity's AndroidJavaObject, a Java object reached through JNI. Off Android the only object is
// UnityPlayer.currentActivity, whose methods are the T store billing plug-in's: TStoreBillingHost answers them.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal AndroidJavaObject() { }

		public void Call(string methodName, params object[] args)
		{
			TStoreBillingHost.Call(methodName, args);
		}

		public void Dispose() { }
	}
}
