/// <summary>
/// Activates the puntodemira object when a collider tagged Player enters this trigger; this class
/// never deactivates it.
/// </summary>
[System.Serializable]
public class TOKARACTIVAR : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject puntodemira;
    
    public virtual void OnTriggerEnter( UnityEngine.Collider  other)
    {
        if(other.tag == "Player")
        {
            puntodemira.active = true;
        }
    }
    public virtual void Main(){}
}
