// Stand-in for the Prime31 plugins' Utils.logObject: logs the object.
using UnityEngine;

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            Debug.Log(obj);
        }
    }
}
