// Stand-in for Unity's Java bridge and the native Android activity behind it: the activity prints
// each Call as "activity: name(arg)" and keeps it in Calls, so a test can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static readonly List<string> Calls = new List<string>();

        public void Call(string methodName, params object[] args)
        {
            string call = methodName + "(" + string.Join(", ", args) + ")";
            Calls.Add(call);
            Console.WriteLine("activity: " + call);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly AndroidJavaObject activity = new AndroidJavaObject();

        public AndroidJavaClass(string className) { }

        /// <summary>Serves the one static field the scripts read: UnityPlayer.currentActivity.</summary>
        public T GetStatic<T>(string fieldName) => fieldName == "currentActivity" ? (T)(object)activity : default;
    }
}
