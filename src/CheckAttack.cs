using UnityEngine;

public class CheckAttack : MonoBehaviour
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
		// Only reacts to colliders on layer 11 and only once the round has started; the trigger
		// object then disables itself so one hit is counted once.
		if (other.gameObject.layer == 11 && SJGameCtrl.isStart)
		{
			player.AttackSuccess(other.GetComponent<SJPlayer>());
			this.gameObject.SetActive(false);
		}
	}

}
