using UnityEngine;

namespace TJ.DevKit
{
    /// <summary>
    /// A part of the SDK on its GameObject: instance is the T component on TJDK.GO, added there when missing.
    /// </summary>
    public class KBI<T> : MonoBehaviour where T : KBI<T>
    {
        public static T instance
        {
            get
            {
                var component = TJDK.GO.GetComponent<T>();
                return component != null ? component : TJDK.GO.AddComponent<T>();
            }
        }
    }
}
