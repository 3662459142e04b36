using UnityEngine;

public class SJCameraCtrl : MonoBehaviour
{
	public Transform FollowTarget;
	public Vector3 Offset;

	// Use this for initialization
	void Start()
	{
		// The offset is captured once from the scene layout, so FollowTarget must be assigned
		// before Start.
		Offset = transform.position - FollowTarget.position;
	}

	// Update is called once per frame
	void Update()
	{
		transform.position = FollowTarget.position + Offset;
	}
}
