/*
 * Staged call trigger: on player contact it copies voice object, text and duration into CODEC,
 * plays a ring sound and shows callcodec for two seconds, then destroys itself. Unlike
 * codectrigger, it does not set CODEC.codecbutton itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class codectriggerLLAMADA : MonoBehaviour {
	public GameObject Sonido;
	public string Texto = "BIGBOSS: COMIENZA LA OPERACION INTRUSO N313, HACE UNOS DIAS RECIVIMOS LA NOTIFICACION DE QUE UNO DE NUESTROS MEJORES HOMBRES HABIA SIDO CAPTURADO TRAS LAS LINEAS ENEMIGAS DE OUTER HEAVEN, EN SU ULTIMA TRANSMISION SE PODIAN ESCUCAR LAS PALABRAS METAL GEAR, CREEMOS QUE SE TRATA DE UN NUEVO TIPO DE ARMA QUE SE ESTA DESARROLLANDO INTEGRAMENTE EN OUTER HEAVEN, SU MISION TIENE DOS OBJECTIVOS, RESCATAR AL SOLDADO CONOCIDO COMO GRAY FOX E INVESTIGAR LA CAPAZIDAD DEL ARMA DEL GRUPO TERRORISTA, BUENA SUERTE.";
	public float  codectiempo = 37;
	public GameObject  callcodec;
	public AudioClip codecsonido;

	
	
	IEnumerator OnTriggerEnter (Collider other) {
        if(other.tag =="Player")
		{
			CODEC.bla = Sonido;
			CODEC.escrito = Texto;
			CODEC.tiempocodec = codectiempo;
			AudioSource.PlayClipAtPoint(codecsonido, transform.position);
			callcodec.SetActiveRecursively(true);
			yield return new WaitForSeconds(2);
			// callcodec is hidden before Destroy; if it is not a child of this object, it would
			// otherwise stay visible.
			callcodec.SetActiveRecursively(false);
			Destroy(this.gameObject);
		}
        
    }
}
