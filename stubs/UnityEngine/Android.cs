// A plain stand-in for the Android activity and its ad service. Each call the game makes is written out as
// "android: method(args)" and kept for the host and tests; it never calls back, so no video ad is ever reported
// as watched here. Only a test's own call (sending AndroidObj the message AdSuccessCallBack) reports one.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<string> calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            var call = $"{methodName}({string.Join(", ", args)})";
            calls.Add(call);
            Console.WriteLine("android: " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject currentActivity = new AndroidJavaObject();

        public AndroidJavaClass(string className) { }

        /// <summary>The one static field read is UnityPlayer.currentActivity: the activity stand-in.</summary>
        public T GetStatic<T>(string fieldName) => (T)(object)currentActivity;
    }
}
