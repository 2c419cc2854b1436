// Stand-in for the Android runtime's Java bridge (AndroidJavaObject, AndroidJavaClass), through
// which the ad SDK is reached. Ads are not rebuilt: each call is printed.
using System;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string _className;

        public AndroidJavaObject(string className, params object[] args) { _className = className; }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("AndroidJavaObject " + _className + "." + methodName + "(" + string.Join(", ", args.Select(a => "" + a)) + ")");
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(_className + "." + fieldName);
        }

        public override string ToString() { return _className; }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
