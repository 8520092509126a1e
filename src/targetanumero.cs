/*
 * A card pickup with its level set per instance. Player entry assigns numero to menu.targeta.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class targetanumero : MonoBehaviour
{
	public AudioClip sound;
	public int numero;
	
	public virtual void OnTriggerEnter( Collider other )
	{
		if ( other.tag == "Player" )
		{
			// This assigns rather than raises the value, so a lower numero replaces a higher card
			// already held.
			menu.targeta = numero;
			AudioSource.PlayClipAtPoint( sound, transform.position );
			UnityEngine.Object.Destroy( gameObject );
		}
	}
	
	public virtual void Main()
	{
	}
	
}
