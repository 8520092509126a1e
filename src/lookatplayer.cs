using UnityEngine;

public class lookatplayer : MonoBehaviour {
	public Transform target;
	// Update is called once per frame
	void Update () {
		if(CameraRelativeControl.stop == false)
		{
			transform.LookAt(target.position);
		}
	}
}
