using UnityEngine;

public class entraboss1 : MonoBehaviour {
	void OnTriggerEnter (Collider other) {
        if(other.tag =="Player")
		{
			Application.LoadLevel(6);
		}
        
    }
}
