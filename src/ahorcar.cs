/// <summary>
/// Trigger volume beside an enemy that lets the player perform a takedown on it. While a
/// Player-tagged collider stays inside, CameraRelativeControl.ahorca is held true. Pressing
/// PunchJoystick then snaps Snake to ahorcaposicion and marks the enemy's seguir component as
/// ahorcado with vida 0. posicion keeps Snake pinned briefly afterwards, and once vida reads 0,
/// Update destroys this trigger object.
/// </summary>
[System.Serializable]
public class ahorcar : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Snake;
    public UnityEngine.Transform ahorcaposicion;
    public UnityEngine.GameObject Enemy;
    
    public Joystick PunchJoystick;
    public bool posicion;
    
    public virtual void Start()
    {
    }
    
    public virtual void Update()
    {
        seguir Enemyscript = Enemy.GetComponent<seguir>();
        // The object lasts 0.2 seconds after vida reaches 0, and in that window posicion can still
        // pin Snake for a few frames.
        if(Enemyscript.vida == 0)
        {
            UnityEngine.Object.Destroy(gameObject,0.2f);
        }
        
        if(posicion == true)
        {
            Snake.transform.position = ahorcaposicion.position;
            Snake.transform.rotation = ahorcaposicion.rotation;
            // A new posiciontiempo starts on each frame posicion is true; the first one to finish
            // clears the flag 0.1 seconds later.
            StartCoroutine(posiciontiempo());
        }
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider other)
    {
        // Unlike OnTriggerStay, entry needs ahorca to be true already, because this method does
        // not set it.
        if(other.tag == "Player" && PunchJoystick.IsFingerDown() && CameraRelativeControl.ahorca == true)
        {
            posicion = true;
            Snake.transform.position = ahorcaposicion.position;
            Snake.transform.rotation = ahorcaposicion.rotation;
            
            seguir Enemyscript = Enemy.GetComponent<seguir>();
            Enemyscript.ahorcado = true;
            Enemyscript.vida = 0;
        }
    }
    
    public virtual void OnTriggerStay(UnityEngine.Collider other)
    {
        
        if(other.tag == "Player")
        {
            CameraRelativeControl.ahorca = true;
            
            
            if(PunchJoystick.IsFingerDown() && CameraRelativeControl.ahorca == true)
            {
                posicion = true;
                Snake.transform.position = ahorcaposicion.position;
                Snake.transform.rotation = ahorcaposicion.rotation;
                
                seguir Enemyscript = Enemy.GetComponent<seguir>();
                Enemyscript.ahorcado = true;
                Enemyscript.vida = 0;
            }
        }
    }
    
    public virtual void OnTriggerExit(UnityEngine.Collider other)
    {
        if(other.tag == "Player")
        {
            CameraRelativeControl.ahorca = false;
        }
    }
    
    public virtual System.Collections.IEnumerator posiciontiempo()
    {
        Snake.transform.position = ahorcaposicion.position;
        Snake.transform.rotation = ahorcaposicion.rotation;
        yield return new UnityEngine.WaitForSeconds (0.1f);
        posicion = false;
        
    }
    public virtual void Main(){}
}
