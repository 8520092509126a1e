/// <summary>
/// Ammo pickup: when a Player-tagged collider enters, it adds 30 to menu.balasmetralleta, plays
/// sound at its position and destroys itself.
/// </summary>
[System.Serializable]
public class cajabalasmetralleta : UnityEngine.MonoBehaviour
{
    public UnityEngine.AudioClip sound;
    
    public virtual void OnTriggerEnter( UnityEngine.Collider  other)
    {
        if(other.tag == "Player")
        {
            menu.balasmetralleta += 30;
            
            UnityEngine.AudioSource.PlayClipAtPoint(sound, transform.position);
            
            UnityEngine.Object.Destroy(gameObject);
        }
    }
    public virtual void Main(){}
}
