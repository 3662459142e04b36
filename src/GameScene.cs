using UnityEngine;

/// <summary>
/// The Game scene's root: readies the round when it opens, and starts it once the players have all appeared.
/// </summary>
public class GameScene : SceneCtrl
{
    void OnEnable()
    {
        SJGameCtrl.ins.GameReady();
    }

    void Update()
    {
        if (!SJGameCtrl.isStart && SJGameCtrl.ins.players.TrueForAll(p => p.gameObject.activeSelf))
        {
            Debug.Log("GameStart");
            SJGameCtrl.ins.GameStart();
        }
    }
}
