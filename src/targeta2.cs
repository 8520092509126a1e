/*
 * Same as the level-1 pickup, but it sets menu.targeta to 2 when a Player-tagged collider enters
 * the trigger.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class targeta2 : MonoBehaviour
{
	public AudioClip sound;
	
	public virtual void OnTriggerEnter( Collider other )
	{
		if ( other.tag == "Player" )
		{
			menu.targeta = 2;
			AudioSource.PlayClipAtPoint( sound, transform.position );
			UnityEngine.Object.Destroy( gameObject );
		}
	}
	
	public virtual void Main()
	{
	}
	
}
