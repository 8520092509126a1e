/*
 * Main sets menu.targeta to numerotargetnivel, truncated by the int cast (2.9 gives 2), and then
 * destroys its own object.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class targetaigualcero : MonoBehaviour
{
	public float numerotargetnivel;
	
	public virtual void Awake()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void Main()
	{
		menu.targeta = ( int )numerotargetnivel;
		UnityEngine.Object.Destroy( gameObject );
	}
	
}
