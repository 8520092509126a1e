/// <summary>
/// Start runs as a coroutine: it waits tiempo seconds, then activates the activar object; Update
/// does nothing.
/// </summary>
[System.Serializable]
public class activartiempo : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject activar;
    public float tiempo;
    
    public virtual System.Collections.IEnumerator  Start ()
    {
        yield return new UnityEngine.WaitForSeconds (tiempo);
        activar.SetActive(true);
    }
    
    public virtual void  Update ()
    {
        
    }
    public virtual void Main(){}
}
