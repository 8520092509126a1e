/*
 * Runs the alarm state: while the static halarma flag is set it counts tiempoalarma down once per
 * second, hides the radar camera, switches the music and can spawn a reinforcement soldier, and it
 * clears the alarm when the time or the lives (contadorvidas.toques) run out. Other scripts read
 * halarma and tiempoalarma, and an open codec (CODEC.codecbutton) pauses the countdown.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Alarma : MonoBehaviour
{
public static bool contando=false;
public static bool halarma=false;
public Camera cameraradar;
public AudioClip music1;
public AudioClip music2;
public GameObject soldadorefuerzo;
public GameObject aparicion;
public float numerorefuerzo;
public static int tiempoalarma;
public GUIStyle alarmastyle;

public void Awake(){
halarma=false;
}

/// <summary>
/// Ending the alarm is checked first, so a timer at zero or no lives left turns the alarm off in
/// the same frame.
/// </summary>
public void Update() {
if(tiempoalarma<=0){
contando=false;
Alarma.halarma=false;
}
if(contadorvidas.toques<=0)Alarma.halarma=false;
if(halarma==true){
// Started every frame during the alarm; the contando guard inside keeps repeated starts from
// stacking, so the timer drops by about one per second.
StartCoroutine(contandofunction());
cameraradar.active=false;

// The clip still being music1 marks the first alarm frame, so the music swaps and the
// reinforcement spawns once per alarm. With numerorefuerzo at 0, spawns happen on two alarms (0,
// then 1) and none after.
if(audio.clip==music1){
audio.Stop();
audio.clip=music2;
audio.Play();
if(numerorefuerzo <= 1){
Instantiate(soldadorefuerzo,aparicion.transform.position,soldadorefuerzo.transform.rotation);
numerorefuerzo=numerorefuerzo+1;
}
}
}
else{
contando=false;
cameraradar.active=true;
if(audio.clip!=music1){
audio.clip=music1;
audio.Play();
}
}
}

public IEnumerator contandofunction() {
if(halarma==true && !Alarma.contando){
Alarma.contando=true;
yield return new WaitForSeconds(1);
if(!CODEC.codecbutton)tiempoalarma=tiempoalarma-1;
Alarma.contando=false;
}
}

public void OnGUI(){
if(Alarma.halarma==true){
GUI.Box(new Rect(Screen.width-100, 0, 100, 50), "ALARMA:   "+tiempoalarma, alarmastyle);
}
}
}
