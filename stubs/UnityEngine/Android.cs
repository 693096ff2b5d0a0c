// Stand-in for the engine's Android bridge (AndroidJavaClass, AndroidJavaObject): there is no Java
// here, so each object records the calls made to it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject : System.IDisposable
    {
        /// <summary>Stand-in only: every call made through any Java object, in order.</summary>
        public static readonly List<string> Calls = new List<string>();

        public readonly string ClassName;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.ClassName = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Record(methodName, args);
        }

        public T GetStatic<T>(string fieldName)
        {
            Record(fieldName, new object[0]);
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T)))
            {
                return (T)(object)new AndroidJavaObject(this.ClassName + "." + fieldName);
            }
            return default(T);
        }

        /// <summary>Releases the Java reference; there is none here.</summary>
        public void Dispose()
        {
        }

        private void Record(string member, object[] args)
        {
            List<string> parts = new List<string>();
            foreach (object arg in args)
            {
                parts.Add(arg is AndroidJavaObject o ? o.ClassName : System.Convert.ToString(arg));
            }
            Calls.Add(this.ClassName + "." + member + "(" + string.Join(", ", parts) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
