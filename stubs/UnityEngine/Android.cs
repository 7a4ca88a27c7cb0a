// Stand-in for Unity's Android bridge: there is no Java VM here. A call prints what it was asked and nothing
// answers, so a purchase made through it stays unpaid.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName) where T : class
        {
            return typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject(className + "." + fieldName) as T : null;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("AndroidJavaObject " + className + "." + methodName + "(" + string.Join(", ", args) + "): no Java VM, no answer");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
