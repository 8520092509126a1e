/// <summary>
/// Trigger volume along a wall that offers a lean button and puts the player into the lean state.
/// Entering or staying shows PAREDJoystick while no lean is active. One tap on it, with punch,
/// shoot and move all idle, turns the player to this trigger's rotation and sets the static
/// CameraRelativeControl.pared. Touching the move joystick or leaving ends the lean. Update turns
/// the collider off while the alarm is on, menu.box is set or the player crouches.
/// </summary>
[System.Serializable]
public class apoyarpared : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Snake;
    public Joystick PAREDJoystick;
    public Joystick moveJoystick;
    public Joystick PUNCHJoystick;
    public Joystick SHOOTJoystick;
    
    public virtual void  Start ()
    {
    }
    
    public virtual void  Update ()
    {
        if (Alarma.halarma == true || menu.box == true || CameraRelativeControl.agachado == true)
        {
            // Resetting tapCount stops a tap stored before the block from starting a lean once the
            // collider is enabled again.
            PAREDJoystick.tapCount = 0; 
            PAREDJoystick.gameObject.SetActiveRecursively(false);
            CameraRelativeControl.pared = false;
            collider.enabled = false;
        }
        else
        {
            collider.enabled = true;
        }
    }
    
    public virtual void  OnTriggerEnter ( UnityEngine.Collider  other)
    {
        
        
        if(other.tag == "Player")
        {
            if(CameraRelativeControl.pared == false)
            {
                PAREDJoystick.gameObject.SetActiveRecursively(true);
            }
            else
            {
                PAREDJoystick.tapCount = 0;
                PAREDJoystick.gameObject.SetActiveRecursively(false);
            }
        }
        
        
    }
    public virtual void  OnTriggerStay ( UnityEngine.Collider  other)
    {
        if(other.tag == "Player")
        {
            if(CameraRelativeControl.pared == false)
            {
                PAREDJoystick.gameObject.SetActiveRecursively(true);
            }
            else
            {
                PAREDJoystick.gameObject.SetActiveRecursively(false);
                
            }
            
            // The move check runs before the tap check, so in a frame with both fingers down,
            // tapCount is already 0 and no lean starts.
            if(moveJoystick.IsFingerDown())
            {
                PAREDJoystick.tapCount = 0;
                PAREDJoystick.gameObject.SetActiveRecursively(false);
                CameraRelativeControl.pared = false;
            }
            
            
            if(PAREDJoystick.tapCount == 1 && PUNCHJoystick.IsFingerDown() == false && SHOOTJoystick.IsFingerDown() == false && moveJoystick.IsFingerDown() == false)
            {
                PAREDJoystick.tapCount = 0;
                menu.box = false;
                
                PAREDJoystick.gameObject.SetActiveRecursively(false);
                other.transform.rotation = transform.rotation;
                
                CameraRelativeControl.pared = true;
            }
        }
    }
    
    public virtual void OnTriggerExit( UnityEngine.Collider  other)
    {
        if(other.tag == "Player")
        {
            PAREDJoystick.gameObject.SetActiveRecursively(false);
            CameraRelativeControl.pared = false;
        }
    }
    public virtual void Main(){}
}
