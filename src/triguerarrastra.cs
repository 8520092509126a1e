/*
 * Checks for a Player-tagged collider on trigger enter and exit, and neither check leads to any
 * action.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class triguerarrastra : MonoBehaviour
{

	public virtual void OnTriggerEnter( Collider other )
	{
		if ( other.tag == "Player" )
		{
		}
	}
	
	public virtual void OnTriggerExit( Collider other )
	{
		if ( other.tag == "Player" )
		{
		}
	}
	
	public virtual void Main()
	{
	}
	
}
