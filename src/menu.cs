/*
 * Draws the HUD and the weapon and item pause menus, and keeps the shared ammo, item and kit
 * counts in statics that the pickup scripts change. Update hides the crosshair during a CODEC call
 * and uses a kit automatically when health is low. OnGUI is skipped during a call. It matches
 * cameras, joysticks and FirstPersonControl to arma and ZoomCamera.primera, and each open menu
 * freezes time.
 */
using UnityEngine;

public class menu : MonoBehaviour {
	public GUIStyle TARGETStyle;
	public GUIStyle MENUStyle;
	public GUIStyle SOCOMStyle;
	public GUIStyle FAMAStyle;
	public GUIStyle NADAStyle;
	public GUIStyle BOXStyle;
	public GUIStyle RATIONStyle;
	public GUIStyle STINGERStyle;
	public string nombrestinger = "Rpg-7 :";
	public GameObject  cameratercera;
	public GameObject cameraprimera;
	public Joystick moveyostic;
	public Joystick punoyostic;
	public GameObject  puntodemira;
	public Joystick rotateprimerayostic;
	public Joystick rotatetercerayostic;
	public Joystick moveprimerayostic;
	public bool pause;
	public bool pauseITEM;
	public GameObject transparencia;
	public GameObject Playerjugador;
	public AudioClip vidasound;
	public AudioClip cosa;
	/// <summary>
	/// Set only by choosing the bush in the item menu; showing or choosing the card key or survival
	/// kit clears it.
	/// </summary>
	public static bool  box;
	/// <summary>
	/// Selected weapon: 1 is the suppressed pistol, 2 the AK-47 and 3 the weapon named by
	/// nombrestinger, the only one using the first-person camera.
	/// </summary>
	public static int  arma = 1;
	public static int  balaspistola;
	public static int  balasmetralleta;
	public static int  balasstinger;
	/// <summary>
	/// Selected item: 1 card key, 2 bush, 3 survival kit.
	/// </summary>
	public static int  item = 1;
	public static int  ration;
	public static int  targeta;
	
	// Update is called once per frame
	void Update () {
		if(CODEC.codecbutton == true){
		puntodemira.active = false;}
		// Automatic heal: with the kit selected, one or more rations and toques at 2 or below,
		// health refills to 20 and one ration is spent. For example, toques 2 and ration 1 become
		// 20 and 0.
		if(item == 3 && ration >= 1 && contadorvidas.toques <= 2)
		{
			AudioSource.PlayClipAtPoint(vidasound, transform.position);
			contadorvidas.toques = 20;
			ration--;
		}
	
	}
	void OnGUI(){
	
	if(CODEC.codecbutton == false)
	{
		int ancho = Screen.width;
        int altura = Screen.height;
        // Each HUD cell is width / 5.5 by height / 4.5, so 1100x900 gives 200x200; the menu
        // buttons are placed at multiples of these.
        float ancho2 = ancho / 5.5f;
        float altura2 = altura / 4.5f;
	
		if(arma == 1)
		{
		GUI.Box (new Rect (0,0,ancho2,altura2), "Gun Supressor  :" + balaspistola, SOCOMStyle);
		// When not zoomed, this sets up full third-person control. In zoom view only the cameras,
		// punch and rotate joysticks and crosshair are set, and movement is left as it is.
		if (ZoomCamera.primera == false)
		{
			cameratercera.GetComponent<Camera>().enabled = true;
			cameraprimera.GetComponent<Camera>().enabled = false;
			moveyostic.enabled = true;
			punoyostic.enabled = true;
			rotatetercerayostic.enabled = true;
			puntodemira.active = false;
			moveprimerayostic.enabled = false;
			rotateprimerayostic.enabled = false;
			CameraRelativeControl.primerapersona = false;
			Playerjugador.GetComponent<FirstPersonControl>().enabled = false;
		}
		else
		{
			cameratercera.GetComponent<Camera>().enabled = true;
			cameraprimera.GetComponent<Camera>().enabled = false;
			punoyostic.enabled = true;
			rotatetercerayostic.enabled = true;
			puntodemira.active = false;
			CameraRelativeControl.primerapersona = false;
		}
		}
		
		if(arma == 2)
		{
		GUI.Box (new Rect (0,0,ancho2,altura2), "AK-47 :" + balasmetralleta, FAMAStyle);
		if (ZoomCamera.primera == false)
		{
			cameratercera.GetComponent<Camera>().enabled = true;
			cameraprimera.GetComponent<Camera>().enabled = false;
			moveyostic.enabled = true;
			punoyostic.enabled = true;
			moveprimerayostic.enabled = false;
			puntodemira.active = false;
			rotatetercerayostic.enabled = true;
			rotateprimerayostic.enabled = false;
			CameraRelativeControl.primerapersona = false;
			Playerjugador.GetComponent<FirstPersonControl>().enabled = false;
		}
		else
		{
			puntodemira.active = false;
			cameratercera.GetComponent<Camera>().enabled = true;
			cameraprimera.GetComponent<Camera>().enabled = false;
			CameraRelativeControl.primerapersona = false;
		}
		}
		
		// Weapon 3 always gets the first-person camera, its joysticks, the crosshair and
		// FirstPersonControl, whatever the zoom state.
		if(arma == 3)
		{
			cameratercera.GetComponent<Camera>().enabled = false;
			cameraprimera.GetComponent<Camera>().enabled = true;
			moveyostic.enabled = false;
			rotateprimerayostic.enabled = true;
			rotatetercerayostic.enabled = false;
			moveprimerayostic.enabled = true;
		    punoyostic.enabled = false;
			puntodemira.active = true;
			CameraRelativeControl.primerapersona = true;
			Playerjugador.GetComponent<FirstPersonControl>().enabled = true;
			GUI.Box (new Rect (0,0,ancho2,altura2), nombrestinger + balasstinger, STINGERStyle);
		}
		
		else if(ZoomCamera.primera == false)
		{
			// Zeroing the quaternion's x and then z, re-reading the rotation in between, strips
			// pitch and roll and leaves only yaw about y.
			Quaternion rotacion = cameraprimera.transform.rotation;
			rotacion.x = 0;
			cameraprimera.transform.rotation = rotacion;
			rotacion = cameraprimera.transform.rotation;
			rotacion.z = 0;
			cameraprimera.transform.rotation = rotacion;
			cameratercera.GetComponent<Camera>().enabled = true;
			cameraprimera.GetComponent<Camera>().enabled = false;
			rotatetercerayostic.enabled = true;
			moveprimerayostic.enabled = false;
			moveyostic.enabled = true;
			rotateprimerayostic.enabled = false;
			punoyostic.enabled = true;
			puntodemira.active = false;
			CameraRelativeControl.primerapersona = false;
			Playerjugador.GetComponent<FirstPersonControl>().enabled = false;
		}
		// While zoomed with weapon 1 or 2, the first-person camera is levelled the same way on
		// every GUI pass.
		if(ZoomCamera.primera == true && arma != 3)
		{
			Quaternion rotacion = cameraprimera.transform.rotation;
			rotacion.x = 0;
			cameraprimera.transform.rotation = rotacion;
			rotacion = cameraprimera.transform.rotation;
			rotacion.z = 0;
			cameraprimera.transform.rotation = rotacion;
		}
	
		if(item == 1)
		{
			// The second slot shows the selected item; the ITEMS button below is drawn over this
			// same rectangle.
			GUI.Box (new Rect (ancho2,0,ancho2,altura2), "Card Key Lv ;" + targeta, TARGETStyle);
			box = false;
		}
		if(item == 2)
		{
			GUI.Box (new Rect (ancho2,0,ancho2,altura2), "BUSH", BOXStyle);
		}
		if(item == 3)
		{
			GUI.Box (new Rect (ancho2,0,ancho2,altura2), "Survival Kit :" + ration, RATIONStyle);
			box = false;
		}
		
		if (GUI.Button (new Rect (ancho2,0,ancho2,altura2), "ITEMS", MENUStyle)) 
		{
			AudioSource.PlayClipAtPoint(cosa, transform.position);
			// Opening only shows the overlay and disables movement; the check below sets time
			// scale to 0 on every GUI pass while pauseITEM stays true.
			if (pauseITEM == false)
			{
				transparencia.active = true;
				moveyostic.enabled = false;
				pauseITEM = true;
			}
			else
			{
				Time.timeScale = 1;
				transparencia.active = false;
				moveyostic.enabled = true;
				pauseITEM = false;
			}
		}
		if(pauseITEM == true)
		{
		Time.timeScale = 0;
		
			
			if (GUI.Button (new Rect (ancho2,altura2,ancho2,altura2), "BUSH", BOXStyle)) {
				AudioSource.PlayClipAtPoint(cosa, transform.position);
				box = true;
				item = 2;
				Time.timeScale = 1;
				transparencia.active = false;
				moveyostic.enabled = true;
				pauseITEM = false;
			}
			// Heals like the automatic rule but needs no low health and leaves the menu open.
			if (GUI.Button (new Rect (ancho2 * 2,altura2 * 2,ancho2 / 2,altura2 / 2), "USE KIT" , NADAStyle)) 
			{
				if(ration >= 1)
				{
				AudioSource.PlayClipAtPoint(vidasound, transform.position);
				contadorvidas.toques = 20;
				ration--;
				}
			}
			if (GUI.Button (new Rect (ancho2,altura2 * 2 ,ancho2,altura2 ), "Survival Kit :" + ration , RATIONStyle)) {
				AudioSource.PlayClipAtPoint(cosa, transform.position);
				box = false;
				item = 3;
				Time.timeScale = 1;
				transparencia.active = false;
				moveyostic.enabled = true;
				pauseITEM = false;
			}			
			if (GUI.Button (new Rect (ancho2,altura2 * 3,ancho2,altura2), "Card Key Lv ;" + targeta , TARGETStyle)) {
				AudioSource.PlayClipAtPoint(cosa, transform.position);
				box = false;
				item = 1;
				Time.timeScale = 1;
				transparencia.active = false;
				moveyostic.enabled = true;
				pauseITEM = false;
			}
		}
		
		// ARMS sits over the weapon box, 20 pixels to the right, and toggles pause the same way
		// ITEMS toggles pauseITEM.
		if (GUI.Button (new Rect (20,0,ancho2,altura2), "ARMS", MENUStyle)) 
		{
			AudioSource.PlayClipAtPoint(cosa, transform.position);
			if (pause == false)
			{
				transparencia.active = true;
				moveyostic.enabled = false;
				pause = true;
			}
			else
			{
				Time.timeScale = 1;
				transparencia.active = false;
				moveyostic.enabled = true;
				pause = false;
			}
		}
		
		if (pause == true)
		{
		// If both menus are open, a choice in one restores time scale only until the other menu's
		// check sets it back to 0.
		Time.timeScale = 0;
			if (GUI.Button (new Rect (0,altura2,ancho2,altura2), "Gun Supressor  :" + balaspistola, SOCOMStyle)) {
					AudioSource.PlayClipAtPoint(cosa, transform.position);
					arma = 1;
					Time.timeScale = 1;
					transparencia.active = false;
					moveyostic.enabled = true;
					pause = false;
			}
			if (GUI.Button (new Rect (0,altura2 * 2,ancho2,altura2), "AK-47 :" + balasmetralleta, FAMAStyle)) {
					AudioSource.PlayClipAtPoint(cosa, transform.position);
					arma = 2;
					Time.timeScale = 1;
					transparencia.active = false;
					moveyostic.enabled = true;
					pause = false;
			}
			
			// The weapon-3 button appears only while it has at least one round.
			if (balasstinger >= 1) {
                if (GUI.Button(new Rect(0,altura2 * 3,ancho2,altura2), nombrestinger + balasstinger, STINGERStyle)) {
						AudioSource.PlayClipAtPoint(cosa, transform.position);
						arma = 3;
						Time.timeScale = 1;
						transparencia.active = false;
						moveyostic.enabled = true;
						pause = false;
                }
			}
		}
		
	}
	
	}
}
