// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass): there is no Android
// device here, so each call prints the Java call it stands for. A call typed AndroidJavaObject
// gives a new one; a static string field gives its qualified name.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Debug.Log("java: new " + className + "(" + string.Join(", ", args) + ")");
        }

        protected AndroidJavaObject(string className, bool silent) { this.className = className; }

        public void Call(string methodName, params object[] args) => Call<object>(methodName, args);

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Debug.Log("java: " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject o ? o.className : a)) + ")");
            return Result<ReturnType>(className);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            Debug.Log("java: " + className + "." + fieldName);
            return Result<FieldType>(className + "." + fieldName);
        }

        static T Result<T>(string name)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(name, true);
            return typeof(T) == typeof(string) ? (T)(object)name : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, true) { }
    }
}
