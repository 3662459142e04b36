using UnityEngine;

namespace TJ.DevKit
{
    /// <summary>
    /// The SDK's one GameObject, made on first use and kept; this component on it hands the app's return from the
    /// background to TJAds.OnWakeUp.
    /// </summary>
    public class TJDK : MonoBehaviour
    {
        private static GameObject go;

        public static GameObject GO
        {
            get
            {
                if (go == null)
                {
                    go = new GameObject("TJDK");
                    go.AddComponent<TJDK>();
                }
                return go;
            }
        }

        public static T[] GetComponentsWithInit<T>() where T : KBI<T>
        {
            _ = KBI<T>.instance;
            return GO.GetComponents<T>();
        }

        void OnApplicationPause(bool pause)
        {
            if (!pause)
            {
                TJAds.OnWakeUp();
            }
        }
    }
}
