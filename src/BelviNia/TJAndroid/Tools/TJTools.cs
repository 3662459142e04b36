/*
 * Ends the app through Application.Quit, reached via the shared Instance.
 */
using UnityEngine;

namespace BelviNia.TJAndroid.Tools
{
    public class TJTools
    {
        public static readonly TJTools Instance = new TJTools();

        public void QuitGame()
        {
            Application.Quit();
        }
    }
}
