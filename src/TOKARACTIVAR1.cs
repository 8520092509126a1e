/// <summary>
/// Activates the maskplayer object when a collider tagged Player enters this trigger; this class
/// never deactivates it.
/// </summary>
[System.Serializable]
public class TOKARACTIVAR1 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject maskplayer;
    
    public virtual void OnTriggerEnter( UnityEngine.Collider  other)
    {
        if(other.tag == "Player")
        {
            maskplayer.active = true;
        }
    }
    public virtual void Main(){}
}
