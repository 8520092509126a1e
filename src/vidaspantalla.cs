/*
 * Shows the shared counter contadorvidas.toques on a GUITexture by choosing one of 21 textures.
 * Start sizes the texture's pixel inset from the screen width once. Update then swaps the texture
 * every frame to match the counter.
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[Serializable]
public class vidaspantalla : MonoBehaviour
{
	/// <summary>
	/// Each numeroN texture is shown when the counter equals N.
	/// </summary>
	public Texture2D numero0;
	public Texture2D numero1;
	public Texture2D numero2;
	public Texture2D numero3;
	public Texture2D numero4;
	public Texture2D numero5;
	public Texture2D numero6;
	public Texture2D numero7;
	public Texture2D numero8;
	public Texture2D numero9;
	public Texture2D numero10;
	public Texture2D numero11;
	public Texture2D numero12;
	public Texture2D numero13;
	public Texture2D numero14;
	public Texture2D numero15;
	public Texture2D numero16;
	public Texture2D numero17;
	public Texture2D numero18;
	public Texture2D numero19;
	public Texture2D numero20;
	/// <summary>
	/// Both sizes are fractions of Screen.width, so the box keeps its shape on any screen. With the
	/// defaults it is always ten times as wide as tall.
	/// </summary>
	public float tamanox;
	public float tamanoy;
	/// <summary>
	/// Update sets the texture through the guiTexture property, which returns this same attached
	/// component.
	/// </summary>
	private GUITexture gui;
	
	public vidaspantalla()
	{
		tamanox = 0.3f;
		tamanoy = 0.03f;
	}
	
	public virtual void Start()
	{
		gui = GetComponent<GUITexture>();
		// On a 1000-pixel-wide screen this gives 300 by 30 pixels.
		// Rect is a struct, so it is copied, changed and assigned back. Setting a field on
		// gui.pixelInset directly would not compile.
		Rect inset = gui.pixelInset;
		// This runs only once, so the size does not follow a resolution change after Start.
		inset.width = tamanox * Screen.width;
		inset.height = tamanoy * Screen.width;
		gui.pixelInset = inset;
	}
	
	public virtual void Update()
	{
		// Values outside 0 to 20 match no branch, so the last texture shown stays. Before any
		// match, the GUITexture keeps its starting texture.
		int x = contadorvidas.toques;
		// Every test is an exact match, so the order of the branches does not change the result.
		if ( x == 20 )
		{
			guiTexture.texture = numero20;
		}
		else if ( x == 19 )
		{
			guiTexture.texture = numero19;
		}
		else if ( x == 18 )
		{
			guiTexture.texture = numero18;
		}
		else if ( x == 17 )
		{
			guiTexture.texture = numero17;
		}
		else if ( x == 16 )
		{
			guiTexture.texture = numero16;
		}
		else if ( x == 15 )
		{
			guiTexture.texture = numero15;
		}
		else if ( x == 14 )
		{
			guiTexture.texture = numero14;
		}
		else if ( x == 13 )
		{
			guiTexture.texture = numero13;
		}
		else if ( x == 12 )
		{
			guiTexture.texture = numero12;
		}
		else if ( x == 11 )
		{
			guiTexture.texture = numero11;
		}
		else if ( x == 10 )
		{
			guiTexture.texture = numero10;
		}
		else if ( x == 9 )
		{
			guiTexture.texture = numero9;
		}
		else if ( x == 8 )
		{
			guiTexture.texture = numero8;
		}
		else if ( x == 7 )
		{
			guiTexture.texture = numero7;
		}
		else if ( x == 6 )
		{
			guiTexture.texture = numero6;
		}
		else if ( x == 5 )
		{
			guiTexture.texture = numero5;
		}
		else if ( x == 4 )
		{
			guiTexture.texture = numero4;
		}
		else if ( x == 3 )
		{
			guiTexture.texture = numero3;
		}
		else if ( x == 2 )
		{
			guiTexture.texture = numero2;
		}
		else if ( x == 1 )
		{
			guiTexture.texture = numero1;
		}
		else if ( x == 0 )
		{
			guiTexture.texture = numero0;
		}
	}
	
	public virtual void Main()
	{
	}
	
}
