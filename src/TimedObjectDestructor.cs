/// <summary>
/// Awake schedules DestroyNow after timeOut seconds, default 1; DestroyNow can first detach
/// children so they outlive the destroyed object.
/// </summary>
[System.Serializable]
public class TimedObjectDestructor : UnityEngine.MonoBehaviour
{
    public float timeOut = 1;
    public bool detachChildren = false;
    
    public virtual void  Awake ()
    {
        Invoke("DestroyNow", timeOut);
    }
    
    public virtual void  DestroyNow ()
    {
        if (detachChildren)
        {
            transform.DetachChildren();
        }
        UnityEngine.Object.DestroyObject(gameObject);
    }
    public virtual void Main(){}
}
