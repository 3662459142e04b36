using UnityEngine;

public class NeedAttack : MonoBehaviour
{
	public SJPlayer player;
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.layer == 11)
		{
			// Only bots (isOpponent) attack on contact, and only after GameStart; the trigger then
			// turns off so the bot attacks once.
			if (SJGameCtrl.isStart && player.isOpponent) {
				player.Attack();
				this.gameObject.SetActive(false);
			}
		}
	}
}
