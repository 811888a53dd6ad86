// Stand-in for Unity's Java bridge (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy) and the
// AOT attribute. There is no JVM: each call is logged. Behind the bridge, the channel's billing SDK
// answers unpaid: every "pay" gets "1" on the next frame, sent as UnitySendMessage sends it to the
// object and method that "setCallBack" named ("TJSDK" and "OnPayResult" where none was named).
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected string className;
        private string callbackObject = "TJSDK";
        private string callbackMethod = "OnPayResult";

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Debug.Log("Java: new " + className + "(" + string.Join(", ", args) + ")");
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Java: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "setCallBack")
            {
                callbackObject = (string)args[0];
                callbackMethod = (string)args[1];
            }
            else if (methodName == "pay")
            {
                string target = callbackObject;
                string method = callbackMethod;
                Engine.NextFrame(delegate
                {
                    GameObject go = GameObject.Find(target);
                    if (go == null)
                    {
                        Debug.LogError("UnitySendMessage: no object named " + target);
                        return;
                    }
                    go.SendMessage(method, "1");
                });
            }
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }
    }

    public class AndroidJavaProxy
    {
        public string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }
    }
}

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
