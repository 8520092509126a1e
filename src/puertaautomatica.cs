/*
 * Plays a door's open or close animation every physics step while a Player- or Enemy-tagged
 * collider stays in the trigger. The choice depends on whether the shared menu.targeta reaches
 * this door's levelpuerta.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class puertaautomatica : MonoBehaviour
{
	public GameObject puerta;
	public int levelpuerta;
	
	public virtual void OnTriggerStay( Collider other )
	{
		if ( other.tag == "Player" )
		{
			// Equal counts as enough: with targeta 2, a door with levelpuerta 2 opens and one with
			// levelpuerta 3 closes.
			if ( menu.targeta >= levelpuerta )
			{
				puerta.animation.Play( "open", PlayMode.StopAll );
			}
			else
			{
				puerta.animation.Play( "close", PlayMode.StopAll );
			}
		}
		if ( other.tag == "Enemy" )
		{
			// Enemies use the same menu.targeta test, not any value of their own.
			if ( menu.targeta >= levelpuerta )
			{
				puerta.animation.Play( "open", PlayMode.StopAll );
			}
			else
			{
				puerta.animation.Play( "close", PlayMode.StopAll );
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
}
