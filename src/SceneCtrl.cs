using UnityEngine;

/// <summary>
/// The root of a scene, which SceneManager opens and closes.
/// </summary>
public class SceneCtrl : MonoBehaviour
{
}
