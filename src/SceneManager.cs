/*
 * Switches scene roots: ChangeTo turns every root off and then turns on the one at the enum's
 * index, while OpenScene only turns one on. Awake sets the static instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class SceneManager : MonoBehaviour
{
    public enum SceneName
    {
        Title,
        Game,
        Shop
    }

    public static SceneManager instance;

    public List<SceneCtrl> scenes;//各场景的根，按SceneName

    void Awake()
    {
        instance = this;
    }

    // Shows the scene over what is open.
    public void OpenScene(SceneName name)
    {
        scenes[(int)name].gameObject.SetActive(true);
    }

    public void ChangeTo(SceneName name)
    {
        foreach (var scene in scenes)
        {
            scene.gameObject.SetActive(false);
        }
        OpenScene(name);
    }
}
