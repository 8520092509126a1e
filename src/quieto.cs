/*
 * Pins its object to the world origin by overwriting its position in every Update.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class quieto : MonoBehaviour
{
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		transform.position = Vector3.zero;
	}
	
	public virtual void Main()
	{
	}
	
}
