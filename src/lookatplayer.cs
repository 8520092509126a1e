using UnityEngine;

public class lookatplayer : MonoBehaviour {
	public Transform target;
	// Update is called once per frame
	void Update () {
		if(CameraRelativeControl.stop == false)
		{
			transform.LookAt(new Vector3(target.position.x,target.position.y, target.position.z));
		}
	}
}
