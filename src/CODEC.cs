/*
 * Handles the help (codec) screen: pressing HELP sets the static codecbutton, and Update then
 * disables the player object, shows the codec object and the static bla object, and starts a timer
 * that closes the screen after tiempocodec seconds unless EXIT closes it first. Other scripts read
 * codecbutton to pause the alarm countdown, player control and enemy fire while the screen is
 * open.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CODEC : MonoBehaviour
{
public GameObject ControlPlayer;
public GameObject codec;
public static bool codecbutton=false;

public GUIStyle CodecBUTTONStyle;
public GUIStyle CodecEXITStyle;
public GUIStyle CodecStyle;

public bool bla1cuenta;
public static string escrito;
public static float tiempocodec;

public GameObject puntodemira;

public static GameObject bla;

public void Update() {
if(codecbutton == true){
// Weapon 3 hides the aim marker and is swapped to weapon 1 when the codec opens.
if(menu.arma==3){
puntodemira.active=false;
menu.arma=1;
}
ControlPlayer.SetActiveRecursively(false);
codec.SetActiveRecursively(true);
// bla1cuenta makes sure the closing timer is started once per opening.
if(!bla1cuenta){
	bla1cuenta=true;
	StartCoroutine(bla1funcion());
}
}

if(codecbutton==false){
ControlPlayer.SetActiveRecursively(true);
codec.SetActiveRecursively(false);
bla.SetActiveRecursively(false);
}
}

public void OnGUI() {
int width = Screen.width;
int height = Screen.height;
// The screen is split into 7 columns and 10 rows by integer division; at 1400x800, d is 200 and g
// is 80, so the text box sits at (200, 720) with size 1000x80 and HELP at x 550.
int d = width/7;
int g = height/10;

if(codecbutton == true){
    GUI.Box(new Rect(d*1, g*9, d*5, g), escrito, CodecStyle );

    if (GUI.Button(new Rect(0, 0, 120, 80), "EXIT",CodecEXITStyle)){
    bla1cuenta=false;
    codecbutton = false;
    // Cancels the pending bla1funcion timer so it cannot close a later opening early.
    StopAllCoroutines();
    }
}

if(codecbutton==false){
    if (GUI.Button(new Rect(d*2.75f, 0, d, g), "HELP",CodecBUTTONStyle)){
    codecbutton = true;
    }
}
}

public IEnumerator bla1funcion() {
if(codecbutton == true){
bla.SetActiveRecursively(true);
yield return new WaitForSeconds(tiempocodec);
bla1cuenta=false;
codecbutton = false;
}
}
}
