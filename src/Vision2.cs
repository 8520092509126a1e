/// <summary>
/// Gives an enemy a view cone that raises the shared alarm and fires three-shot bursts at the
/// player. Each Update casts a ray toward playerObject. Only when the player lies within
/// fieldOfViewRange degrees of forward and the ray's first hit is tagged Player does it raise the
/// alarm, start disparo and turn enemypadre toward the player. puededisparar works as a lock:
/// Update clears it when a burst starts and disparo sets it again after a cool-down, so Update
/// never starts overlapping bursts.
/// </summary>
[System.Serializable]
public class Vision2 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject playerObject;// asign the player gameobject
    public float fieldOfViewRange;// Set a max angle for the enemy to view the player
    public float minPlayerDetectDistance;// Max range to view the player
    public float rayRange;// range of the raycast
    public UnityEngine.GameObject snake;
    
    public bool teveo;
    private UnityEngine.Vector3 rayDirection = UnityEngine.Vector3.zero;// Store the direction in this variable
    public UnityEngine.Rigidbody projectile;
    public int speed = 20;
    public UnityEngine.GameObject enemy;
    public UnityEngine.GameObject enemypadre;
    public UnityEngine.GameObject enemyhijo;
    public UnityEngine.AudioClip disparosound;
    public float tiempodisparo = 1;
    public bool puededisparar = true;
    
    public virtual void  Update ()
    {
        
        
        
        UnityEngine.RaycastHit hit;
        
        // Raycast direction is estimated using this
        rayDirection = playerObject.transform.position - transform.position;
        
        // if player is inside the enemy view angle then raycast shots
        if(UnityEngine.Vector3.Angle(rayDirection,transform.forward) < fieldOfViewRange)
        {
            // perform the raycast
            if(UnityEngine.Physics.Raycast(transform.position,rayDirection, out hit, rayRange))
            {
                // check of the raycast has collieded with player or not
                if(hit.transform.tag == "Player")// you can change the tag with what you want
                {
                    
                    
                    // The alarm is raised only while snake is not playing its boxidle clip, so the
                    // player can be seen without triggering it. tiempoalarma is reset to 10 on
                    // every such frame.
                    if( snake.animation.IsPlaying("boxidle") == false ){
                        teveo = true;
                        Alarma.halarma = true;
                        Alarma.tiempoalarma = 10;
                    }
                    
                    // Alarma.halarma is static, so another enemy's sighting can also satisfy this
                    // test; toques must be above zero and CODEC.codecbutton off.
                    if(contadorvidas.toques > 0 && puededisparar == true && Alarma.halarma == true && CODEC.codecbutton == false)
                    {
                        
                        StartCoroutine( disparo());
                        
                        puededisparar = false;
                    }
                    
                    //MIRAR PLAYER
                    if (Alarma.halarma == true)
                    {enemypadre.transform.LookAt(new UnityEngine.Vector3(playerObject.transform.position.x,enemypadre.transform.position.y,playerObject.transform.position.z));}
                    
                }
                
                else
                {
                    // teveo is cleared only when the ray hits something else; if the player leaves
                    // the cone or the ray hits nothing, teveo keeps its last value.
                    teveo = false;
                }
                
            }
            
        }
        
    }
    
    /// <summary>
    /// Editor aid for the selected object: a magenta ray of length rayRange along forward, and a
    /// yellow ray of length minPlayerDetectDistance pointing backward through the negated scale.
    /// </summary>
    public virtual void  OnDrawGizmosSelected ()
    {
        UnityEngine.Gizmos.color = UnityEngine.Color.magenta;
        UnityEngine.Gizmos.DrawRay(transform.position,transform.forward*rayRange);
        UnityEngine.Gizmos.color = UnityEngine.Color.yellow;
        UnityEngine.Gizmos.DrawRay(transform.position,transform.forward*-minPlayerDetectDistance);
    }
    
    public virtual System.Collections.IEnumerator  disparo ()
    {
        
        
        
        if(CODEC.codecbutton == false)
        {
            
            // With tiempodisparo 1, shots leave at 1.0, 1.2 and 1.6 seconds, stop is lifted at
            // 2.2, and puededisparar returns at 3.2.
            yield return new UnityEngine.WaitForSeconds (tiempodisparo);
            
            seguir Enemyscript = enemypadre.GetComponent<seguir>();
            // stop is set only after the first wait, so the enemy keeps moving during the initial
            // delay and halts for the shots.
            Enemyscript.stop = true;
            
            UnityEngine.Rigidbody clone = (UnityEngine.Rigidbody) UnityEngine.Object.Instantiate(projectile, enemy.transform.position, enemy.transform.rotation);
            UnityEngine.AudioSource.PlayClipAtPoint(disparosound, transform.position);
            // TransformDirection turns local forward into world space without scaling, so speed 20
            // gives a velocity of length 20 along enemy's facing.
            clone.velocity = enemy.transform.TransformDirection(UnityEngine.Vector3.forward * speed);
            
            // nolevantar.agachadodentro selects the crouched shooting clip; StopAll cuts off any other clip
            // playing on enemyhijo.
            if( nolevantar.agachadodentro == false )
            {enemyhijo.animation.Play("shoot", UnityEngine.PlayMode.StopAll);}
            else
            {enemyhijo.animation.Play("shootagachado", UnityEngine.PlayMode.StopAll);}
            
            yield return new UnityEngine.WaitForSeconds (0.2f);
            
            UnityEngine.Rigidbody clone2 = (UnityEngine.Rigidbody) UnityEngine.Object.Instantiate(projectile, enemy.transform.position, enemy.transform.rotation);
            UnityEngine.AudioSource.PlayClipAtPoint(disparosound, transform.position);
            clone2.velocity = enemy.transform.TransformDirection(UnityEngine.Vector3.forward * speed);
            if( nolevantar.agachadodentro == false )
            {enemyhijo.animation.Play("shoot", UnityEngine.PlayMode.StopAll);}
            else
            {enemyhijo.animation.Play("shootagachado", UnityEngine.PlayMode.StopAll);}
            
            yield return new UnityEngine.WaitForSeconds (0.4f);
            
            UnityEngine.Rigidbody clone3 = (UnityEngine.Rigidbody) UnityEngine.Object.Instantiate(projectile, enemy.transform.position, enemy.transform.rotation);
            UnityEngine.AudioSource.PlayClipAtPoint(disparosound, transform.position);
            clone3.velocity = enemy.transform.TransformDirection(UnityEngine.Vector3.forward * speed);
            if( nolevantar.agachadodentro == false )
            {enemyhijo.animation.Play("shoot", UnityEngine.PlayMode.StopAll);}
            else
            {enemyhijo.animation.Play("shootagachado", UnityEngine.PlayMode.StopAll);}
            
            yield return new UnityEngine.WaitForSeconds (0.6f);
            Enemyscript.stop = false;
            yield return new UnityEngine.WaitForSeconds (tiempodisparo);
            puededisparar = true;
        }
        
        
    }
    public virtual void Main(){}
}
