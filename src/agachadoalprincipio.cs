/// <summary>
/// An empty behaviour: its Start, Update and Main methods do nothing.
/// </summary>
[System.Serializable]
public class agachadoalprincipio : UnityEngine.MonoBehaviour
{
    public virtual void  Start ()
    {
    }
    
    public virtual void  Update ()
    {
    }
    public virtual void Main(){}
}
