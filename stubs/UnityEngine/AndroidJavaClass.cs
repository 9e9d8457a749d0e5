// A stand-in for Unity, the host program: Unity's bridge to Java classes, only reachable on Android.
using System;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        private string className;

        public AndroidJavaClass(string className)
        {
            this.className = className;
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            throw new NotSupportedException("AndroidJavaClass " + className + "." + fieldName +
                " is only reachable on Android.");
        }
    }
}
