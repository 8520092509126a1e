/*
 * Switches the camera between a third-person view that keeps clear of walls and a first-person
 * view fixed to an anchor. A press on ViewJoystick flips the static primera flag, which every
 * instance shares. esperafunction keeps espera true for half a second, so one held press cannot
 * flip the flag again each frame. In third person the camera copies refrotcam's rotation and
 * slides along its forward axis by a zoom that a linecast shortens when geometry is in the way. In
 * first person it follows camaraprimera, or camaraprimerasuelo while crouched, and hands movement
 * to the first-person controls.
 */
using System;
[System.Serializable]
public class ZoomCamera : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform origin;
    public float zoom;
    public float zoomMin = -5;
    public float zoomMax = 5;
    public float seekTime = 1;
    public bool smoothZoomIn;
    
    private UnityEngine.Vector3 defaultLocalPosition;
    private UnityEngine.Transform thisTransform;
    private float currentZoom;
    private float targetZoom;
    private float zoomVelocity;
    
    public UnityEngine.Transform camaraprimera;
    public UnityEngine.Transform camaraprimerasuelo;
    
    public float smooth;
    public float xfloat;
    public float yfloat;
    public float zfloat;
    
    public Joystick ViewJoystick;
    public Joystick moveyostic;
    public Joystick moveprimerayostic;
    public UnityEngine.GameObject Playerjugador;
    public UnityEngine.GameObject refrotcam;
    [System.NonSerialized]
    static public bool primera = false;
    public bool espera;
    
    public virtual void  Start ()
    {
        thisTransform = transform;
        // Cache some values
        defaultLocalPosition = thisTransform.localPosition;
        currentZoom = zoom;
    }
    
    public virtual void  Update ()
    {
        if (ViewJoystick.IsFingerDown() && espera == false && moveyostic.IsFingerDown() == false && menu.arma != 3 && CameraRelativeControl.pared == false)
        {
            if(primera == false)
            {
                primera = true;
                StartCoroutine (esperafunction());
                espera = true;
            }
            else
            {
                primera = false;
                StartCoroutine (esperafunction());
                espera = true;
            }
            
            
            
        }
        
        if(primera == false)
        {
            if(CameraRelativeControl.pared == false)
            {
                transform.rotation = refrotcam.transform.rotation;
                zoom = UnityEngine.Mathf.Clamp(zoom,zoomMin,zoomMax);
                // Excludes layer 2, Unity's built-in Ignore Raycast layer, and layer 8 from the
                // linecast.
                int layerMask = ~((1 << 8) | (1 << 2));
                UnityEngine.RaycastHit hit;
                
                UnityEngine.Vector3 origin = this.origin.position;
                // The wanted spot is the rest position moved zoom units along the camera's
                // forward, converted into parent space so it adds to the local rest position.
                UnityEngine.Vector3 cameraToLocal = defaultLocalPosition + thisTransform.parent.InverseTransformDirection(thisTransform.forward * zoom);
                UnityEngine.Vector3 dest = thisTransform.parent.TransformPoint(cameraToLocal);
                
                if(UnityEngine.Physics.Linecast(origin,dest,out hit,layerMask))
                {
                    // On a hit, the new zoom is the distance from the rest position to one unit in
                    // front of the hit point; being a length, it is never negative.
                    UnityEngine.Vector3 restore = hit.point + thisTransform.TransformDirection(UnityEngine.Vector3.forward);
                    UnityEngine.Vector3 restoreLocal = restore - thisTransform.parent.TransformPoint(defaultLocalPosition);
                    targetZoom = restoreLocal.magnitude;
                }
                else
                {
                    targetZoom = zoom;
                }
                
                targetZoom = UnityEngine.Mathf.Clamp(targetZoom,zoomMin,zoomMax);
                
                // Raising the zoom snaps at once unless smoothZoomIn is set, while lowering it
                // always eases over about seekTime seconds. With current -3 and target 2, the
                // camera jumps straight to 2.
                if(smoothZoomIn == false && (targetZoom-currentZoom)>0)
                {
                    currentZoom = targetZoom;
                }
                else
                {
                    currentZoom = UnityEngine.Mathf.SmoothDamp(currentZoom,targetZoom,ref zoomVelocity,seekTime);
                }
                
                cameraToLocal = defaultLocalPosition + thisTransform.parent.InverseTransformDirection(thisTransform.forward * currentZoom);
                thisTransform.localPosition = cameraToLocal;
            }
            
        }
        if(primera == true)
        {
            // For half a second after a toggle the camera eases in, using Slerp with factor
            // deltaTime*smooth and MoveTowards at 5*smooth units per second. After that it sits
            // exactly on the anchor.
            if(espera == true)
            {if(CameraRelativeControl.agachado == false)
                {
                    transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, camaraprimera.rotation, UnityEngine.Time.deltaTime * smooth);
                    transform.position = UnityEngine.Vector3.MoveTowards(transform.position, camaraprimera.position, UnityEngine.Time.deltaTime * 5 * smooth);
                }
                else
                {
                    transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, camaraprimerasuelo.rotation, UnityEngine.Time.deltaTime * smooth);
                    transform.position = UnityEngine.Vector3.MoveTowards(transform.position, camaraprimerasuelo.position, UnityEngine.Time.deltaTime * 5 * smooth);
                }
                
            }
            else
            {if(CameraRelativeControl.agachado == false)
                {
                    transform.rotation = camaraprimera.rotation;
                    transform.position = camaraprimera.position;
                }
                else
                {
                    transform.rotation = camaraprimerasuelo.rotation;
                    transform.position = camaraprimerasuelo.position;
                }
            }
            
            // Reapplied every frame while primera is true, giving movement to moveprimerayostic
            // and FirstPersonControl.
            moveyostic.enabled = false;
            moveprimerayostic.enabled = true;
            CameraRelativeControl.primerapersona = true;
            
            Playerjugador.GetComponent<FirstPersonControl>().enabled = true;
        }
        
    }
    
    public virtual System.Collections.IEnumerator  esperafunction ()
    {
        yield return new UnityEngine.WaitForSeconds (.5f);
        espera = false;
    }
    public virtual void Main(){}
}
