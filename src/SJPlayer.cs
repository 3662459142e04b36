using UnityEngine;
using UnityEngine.UI;

public class SJPlayer : MonoBehaviour
{
    public bool isOpponent;
    public Transform RoleTran;
    public Rigidbody PlayerRig;
    public Text nameText;
    public Material material;
    public NeedAttack needAttack;
    public CheckAttack checkAttack;

    // Readies the player for the round: only the trigger that looks for a target is on.
    public void Init(string name, Color color)
    {
        nameText.text = name;
        material.SetColor("_Color", color);
        needAttack.gameObject.SetActive(true);
        checkAttack.gameObject.SetActive(false);
    }

    public void Attack()
    {
        checkAttack.gameObject.SetActive(true);
    }

    /// <summary>
    /// Knocks the target out. The round ends when player 0 is out, or when the nine bots are: a first place.
    /// </summary>
    public void AttackSuccess(SJPlayer target)
    {
        target.gameObject.SetActive(false);
        if (target.isOpponent)
        {
            if (!SJGameCtrl.ins.CheckSuccess()) return;
            PlayerPrefs.SetInt("FirstCount", PlayerPrefs.GetInt("FirstCount", 0) + 1);
        }
        SJGameCtrl.isStart = false;
        SceneManager.instance.ChangeTo(SceneManager.SceneName.Title);
    }
}
