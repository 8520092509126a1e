/*
 * Drives the player character from on-screen joysticks: movement relative to the camera, tap to
 * roll or toggle crouch, punch or choke, shoot with the weapon chosen in menu.arma, and a double
 * tap to jump. Many actions are coroutines that set a static or instance flag, play an animation,
 * wait, then clear the flag; these flags (stop, pegando, disparando, rodar, agachado, pared,
 * inmune) gate each other and are also read by the enemy scripts. Collisions with tagged objects
 * cost lives in contadorvidas.toques, and the whole control is paused while the codec is open.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class CameraRelativeControl : MonoBehaviour
{
/// <summary>
/// Set for two seconds after a "culata" hit; while set, both "culata" and "balaenemy" collisions
/// are ignored.
/// </summary>
public static bool inmune=false;
public bool agachadoalprincipio;
public AudioClip disparosound;
public AudioClip nodisparosound;
public AudioClip disparosupresorsound;
public CharacterController controller;
public Transform myTransform;

public static bool elec;

public static bool ahorca;

/// <summary>
/// Set during hit reactions, choking and crouch transitions; while set, speed is cut to 0.5 and
/// rolling, crouching, punching, shooting and the idle and walk animations are blocked.
/// </summary>
public static bool stop;

/// <summary>
/// Works as a fire-rate cooldown: true from a shot until its coroutine ends (0.5 s pistol, 0.1 s
/// machine gun, 2 s for weapon 3).
/// </summary>
public bool disparando;

public GameObject Snake;

public Rigidbody projectile;

public Rigidbody projectilemisil;

public int speedbala = 20;

public int speedmisil = 15;

public GameObject pistola;

public bool rodar;

  public static bool pared;

  public Joystick PunchJoystick;
  public Joystick JumpJoystick;

public static bool pegando;
public float punchnumber=1;
  public static bool primerapersona;
  public Joystick moveJoystick;
  public Joystick rotateJoystick;
  public Joystick ShootJoystick;
  public Transform cameraPivot;    // The transform used for camera rotation
   public Transform cameraTransform;    // The actual transform of the camera
   public Transform cameraTransformprimera;
   public float speed = 5;          // The speed when walking
  public float jumpSpeed = 8;      // How high do we jump when pressing jump and letting go immediately
  public float inAirMultiplier = 0.25f;         // Limiter for ingame speed when jumping
  public Vector2 rotationSpeed = new Vector2(50, 25);      // Camera rotation speed for touch controls
   private Transform thisTransform;
   private CharacterController character;
   private Vector3 velocity;                      // Used for continuing momentum while in air
   private bool canJump = true;
   public static bool agachado;
   public GameObject cameraprimera;

  public static bool die2isplaying;

/// <summary>
/// Corners of a box around the move joystick's rest position, one third of its height wide, used to
/// tell walking from running.
/// </summary>
public float pixelposX;
public float pixelposY;
public float pixelposXmas;
public float pixelposXmenos;
public float pixelposYmas;
public float pixelposYmenos;
public float tamanopixel;
public Transform pistolaagachado;

/// <summary>
/// Static flags keep their values across scene loads, so they are reset here for a new level.
/// </summary>
public void Awake() {
elec=false;
stop=false;
pared=false;
primerapersona=false;
Alarma.halarma=false;
 myTransform =transform;
 if(agachadoalprincipio==true && agachado==false)StartCoroutine(seagacha());

}

public void Start() {

if(agachadoalprincipio==true && agachado==false)StartCoroutine(seagacha());

pegando=false;

   thisTransform = transform.GetComponent<Transform>();
    character = transform.GetComponent<CharacterController>();
    
    // If an object named PlayerSpawn exists, the player starts at its position.
    GameObject _playerSpawn = GameObject.Find("PlayerSpawn");
    if(_playerSpawn)
      thisTransform.position = _playerSpawn.transform.position;
}

/// <summary>
/// Turns the character to its horizontal velocity; below 0.1 the direction of a nearly still
/// character would be noise, so it keeps its facing.
/// </summary>
public void FaceMovementDirection() {
	Vector3 flatVelo = character.velocity;
	flatVelo.y = 0;
	
	// Rotate the character to point the direction we are currently moving in
	if(!(flatVelo.magnitude <= 0.1f))
		thisTransform.forward = flatVelo.normalized;
}

/// <summary>
/// Disabling the component stops Update, so this runs once when lives reach zero.
/// </summary>
public void OnEndGame() {
  moveJoystick.Disable();
  rotateJoystick.Disable();

  Destroy(moveJoystick);
  enabled = false;
}

public void Update () {
if(contadorvidas.toques<=0)OnEndGame();

// The rest box is captured only while the thumb is up, so it stays fixed while dragging. With
// inset height 90 at x 100, tamanopixel is 30 and the x band is 70 to 130; dragging past it plays
// "run", inside it "walknormal".
if(moveJoystick.IsFingerDown()==false){
tamanopixel=moveJoystick.guiTexture.pixelInset.height/3;
pixelposX=moveJoystick.guiTexture.pixelInset.x;
pixelposY=moveJoystick.guiTexture.pixelInset.y;
pixelposXmas=pixelposX+tamanopixel;
pixelposXmenos=pixelposX-tamanopixel;
pixelposYmas=pixelposY+tamanopixel;
pixelposYmenos=pixelposY-tamanopixel;
}
  controller = GetComponent<CharacterController>();
  // Crouching uses height 1 and speed 3 and drops weapon 3 and item 2 back to 1; standing with
  // weapon 3 sets speed 0 so the player stands still while aiming.
  if(agachado==true){
  if(menu.arma==3)menu.arma=1;
  if(menu.item==2)menu.item=1;
controller.height=1;
speed=3;
  }
  else{
  if(menu.arma==3){
controller.height=2;
speed=0;
}
else{
controller.height=2;
speed=10;
}
}

	// While the codec is open no input is read and only the idle animation plays.
	if(!CODEC.codecbutton){

	if(CameraRelativeControl.pared==true && CameraRelativeControl.stop==false && CameraRelativeControl.pegando==false && disparando== false && CameraRelativeControl.agachado==false && !Alarma.halarma)Snake.animation.Play("pared",PlayMode.StopAll);

    // Joystick x and y become a camera-space direction with y zeroed and length 1, so the amount
    // comes only from the larger stick axis.
    Vector3 forward = cameraTransform.TransformDirection(new Vector3(moveJoystick.position.x,0,moveJoystick.position.y));
    forward.y = 0;
    
		// Make the character movement relative to the camera's view
		forward = forward.normalized;

     Vector2 absJoyPos = new Vector2(Mathf.Abs(moveJoystick.position.x),Mathf.Abs(moveJoystick.position.y));
     
		// With stick (0.3, -0.8) and speed 10, the move is 8 units per second; while shooting,
		// punching, stopped or with the shoot thumb down it is 0.5 times 0.8, which is 0.4.
		if((!disparando && !CameraRelativeControl.pegando && !CameraRelativeControl.stop && !ShootJoystick.IsFingerDown()))
		forward *= speed * (absJoyPos.x <= absJoyPos.y ? absJoyPos.y : absJoyPos.x);
		else
		forward *= 0.5f * (absJoyPos.x <= absJoyPos.y ? absJoyPos.y : absJoyPos.x);



if(character.isGrounded)
{
          // A single jump tap rolls while the move stick is held and toggles crouch while it is
          // not.
          if(JumpJoystick.tapCount ==1 && moveJoystick.IsFingerDown()==true && rodar==false && agachado==false && stop==false)
         {
           StartCoroutine(rodarfunction());
           rodar=true;
         }

          if(JumpJoystick.tapCount ==1 && moveJoystick.IsFingerDown()==false && rodar==false && stop==false && pared==false && ZoomCamera.primera==false && menu.arma!=3 && nolevantar.agachadodentro==false)
         {
           StartCoroutine(seagacha());
         }

          if(moveJoystick.IsFingerDown()==false && disparando==false && pegando==false && stop==false && pared==false && rodar==false){
          if(menu.box==true) Snake.animation.Play("boxidle",PlayMode.StopAll);
           else{
            if(agachado == true) Snake.animation.Play("idleagachado",PlayMode.StopAll);
              else{
                if(elec==false) Snake.animation.Play("idle",PlayMode.StopAll);
                if(elec==true) Snake.animation.Play("elec",PlayMode.StopAll);
              }
            }
            }

         // The same punch input punches when ahorca is false and chokes when it is true; the choke
         // branch clears ahorca so it triggers once.
         if(PunchJoystick.IsFingerDown()==true && ahorca==false && disparando==false && pegando==false && stop==false && agachado==false && pared==false)
         {
         menu.box=false;
         StartCoroutine(pegandofunction());
         pegando=true;
         }


          if(PunchJoystick.IsFingerDown()==true && ahorca==true && disparando==false && pegando==false && stop==false && agachado==false && pared==false)
         {
         menu.box=false;
         StartCoroutine(ahorcafunction());
         ahorca=false;
         }


         if(moveJoystick.IsFingerDown()==true && disparando==false && stop==false && pegando==false && rodar==false && CODEC.codecbutton==false){
           if(menu.box==true) Snake.animation.Play("boxwalk",PlayMode.StopAll);
           else{
            if(agachado == true) Snake.animation.Play("runagachado",PlayMode.StopAll);
              else{
          if((moveJoystick.guiTexture.pixelInset.x < pixelposXmenos) || (moveJoystick.guiTexture.pixelInset.x > pixelposXmas) || (moveJoystick.guiTexture.pixelInset.y < pixelposYmenos) || (moveJoystick.guiTexture.pixelInset.y > pixelposYmas))
          Snake.animation.Play("run",PlayMode.StopAll);
          else
          Snake.animation.Play("walknormal",PlayMode.StopAll);
          
            }
          }
        }
       // Weapons 1 and 2 still run their coroutine with no ammo to play the empty sound and
       // animation, while weapon 3 does nothing without ammo. Crouched shots spawn at
       // pistolaagachado, but their velocity always follows pistola's forward.
       if(ShootJoystick.IsFingerDown() && !CameraRelativeControl.pared) {
       menu.box=false;
        if(disparando==false && stop==false && pegando==false && pared==false){
       if(menu.arma==1){
       if(menu.balaspistola>0){
		Rigidbody clone2;
       if(agachado == false){
      clone2 = (Rigidbody)Instantiate(projectile, pistola.transform.position, transform.rotation);
     }
     else{
            clone2 = (Rigidbody)Instantiate(projectile, pistolaagachado.position, transform.rotation);
     }     
       clone2.velocity = pistola.transform.TransformDirection(Vector3.forward * speedbala);
      StartCoroutine(disparandofunction());
      menu.balaspistola=menu.balaspistola-1;
       disparando=true;
       }
       else{
       StartCoroutine(disparandofunction());
      disparando=true;
       }
       }
       if(menu.arma==2){
      if(menu.balasmetralleta>0){
      	Rigidbody clone3;
       if(agachado == false){
      clone3 = (Rigidbody)Instantiate(projectile, pistola.transform.position, transform.rotation);
     }
     else{
            clone3 = (Rigidbody)Instantiate(projectile, pistolaagachado.position, transform.rotation);
     }     

       clone3.velocity = pistola.transform.TransformDirection(Vector3.forward * speedbala);
       StartCoroutine(disparandometralletafunction());
         menu.balasmetralleta=menu.balasmetralleta-1;
       disparando=true;
       }
       else{
       StartCoroutine(disparandometralletafunction());
        disparando=true;
       }
       }


       if(menu.arma==3){
       if(menu.balasstinger>0){
       Rigidbody clone4;
       clone4 = (Rigidbody)Instantiate(projectilemisil, cameraprimera.transform.position, transform.rotation);
      clone4.velocity = cameraprimera.transform.TransformDirection (Vector3.forward * speedmisil);
      StartCoroutine(disparandoriflefunction());
         menu.balasstinger=menu.balasstinger-1;
       disparando=true;
       }
       }
       
       
       }
       }

         
          // Releasing the rotate stick re-arms the jump, so one held double tap gives one jump;
          // the jump keeps the current horizontal velocity and adds jumpSpeed upward.
          if (rotateJoystick.IsFingerDown() == false)
            canJump = true;
         if(canJump == true && rotateJoystick.tapCount == 2 && moveJoystick.IsFingerDown()) {
         
              velocity = character.velocity;
               velocity.y = jumpSpeed;
            canJump = false;
           }
         }
         
        else {
            // We are airborne, limit the movement
            velocity.y += Physics.gravity.y * Time.deltaTime;

            // Limiting the speed
            forward.x *= inAirMultiplier;
            // In the air, gravity builds up in velocity each frame and stick input is scaled by
            // inAirMultiplier, so 8 units per second becomes 2.
            forward.z *= inAirMultiplier;
        }
	
		// Vertical movvement, i.e. gravity
        forward += velocity;
        // A constant gravity push is added every frame, grounded or not, then everything is scaled
        // by deltaTime to turn per-second values into this frame's displacement.
        forward += Physics.gravity;
        forward *= Time.deltaTime;

        // Move the controller
        character.Move(forward);

        // Landing clears leftover jump and fall momentum.
        if(character.isGrounded)
            velocity = Vector3.zero;
          
      FaceMovementDirection();
    }
    else{
    Snake.animation.Play("idle",PlayMode.StopAll);
    }

}

/// <summary>
/// StartCoroutine runs this body up to its first yield before Update decrements the ammo, so
/// shooting the last bullet still counts as a real shot.
/// </summary>
public IEnumerator disparandofunction() {
if(menu.balaspistola > 0){
if(agachado==true)Snake.animation.Play("agachadoShoot",PlayMode.StopAll);
else Snake.animation.Play("Shoot",PlayMode.StopAll);
AudioSource.PlayClipAtPoint(disparosupresorsound, transform.position);
}
else{
AudioSource.PlayClipAtPoint(nodisparosound, transform.position);
             if(agachado==true) Snake.animation.Play("agachadoShootsin",PlayMode.StopAll);
             else Snake.animation.Play("shootsin",PlayMode.StopAll);
}
yield return new WaitForSeconds(0.5f);
disparando=false;
}

public IEnumerator disparandometralletafunction() {
if(menu.balasmetralleta>0){
if(agachado==true){
AudioSource.PlayClipAtPoint(disparosound, transform.position);
Snake.animation.Play("agachadoMetralleta",PlayMode.StopAll);
}
else{
AudioSource.PlayClipAtPoint(disparosound, transform.position);
Snake.animation.Play("metralleta",PlayMode.StopAll);
}
}
else{
if(agachado==false){
AudioSource.PlayClipAtPoint(nodisparosound, transform.position);
Snake.animation.Play("metralletasin",PlayMode.StopAll);
}
else{
AudioSource.PlayClipAtPoint(nodisparosound, transform.position);
Snake.animation.Play("agachadoMetralletasin",PlayMode.StopAll);
}
}
yield return new WaitForSeconds(0.1f);
disparando=false;
}

public IEnumerator disparandoriflefunction() {
AudioSource.PlayClipAtPoint(disparosound, transform.position);
yield return new WaitForSeconds(2);
disparando=false;
}

public IEnumerator pegandofunction() {
  Snake.animation.Play("punch1",PlayMode.StopAll);
  yield return new WaitForSeconds(0.7f);
  pegando=false;
}

/// <summary>
/// Runs as a coroutine so the hit reactions can wait. A "culata" hit while standing plays die2 for
/// 1.5 s, then levanta; both stances then wait 0.8 s, start two seconds of immunity and release
/// stop. A "balaenemy" hit during the roll animation does not count; otherwise it costs a life and
/// blocks control for 0.2 s.
/// </summary>
public IEnumerator OnCollisionEnter(Collision collision) {
if(contadorvidas.toques>0){
if(collision.gameObject.tag=="culata" && CameraRelativeControl.stop == false && CameraRelativeControl.inmune == false){
CameraRelativeControl.stop=true;
if(menu.arma==3) menu.arma=1;
CameraRelativeControl.pared=false;
CameraRelativeControl.die2isplaying = true;
if(CameraRelativeControl.agachado==false){
  Snake.animation.Play("die2",PlayMode.StopAll);
  contadorvidas.toques=contadorvidas.toques-1;
  yield return new WaitForSeconds(1.5f);
  CameraRelativeControl.die2isplaying = false;
  Snake.animation.Play("levanta",PlayMode.StopAll);
  }
   else{
      Snake.animation.Play("dieagachado",PlayMode.StopAll);
      contadorvidas.toques=contadorvidas.toques-1;
   }
       yield return new WaitForSeconds(0.8f);
       StartCoroutine(inmunefunction());
      CameraRelativeControl.pared=false;
       CameraRelativeControl.stop=false;
  }
     if(collision.gameObject.tag=="balaenemy" && CameraRelativeControl.inmune == false){
     if(Snake.animation.IsPlaying("jump"))yield return new WaitForSeconds(0.1f);
     else{
     if(CameraRelativeControl.stop == false){
       CameraRelativeControl.stop=true;
       menu.box=false;
       if(CameraRelativeControl.agachado==false)Snake.animation.Play("die1",PlayMode.StopAll);
       else Snake.animation.Play("dieagachado",PlayMode.StopAll);

       contadorvidas.toques=contadorvidas.toques-1;
       yield return new WaitForSeconds(0.2f);
       CameraRelativeControl.stop=false;
       }
       }
       }

  if(collision.gameObject.tag == "Enemy") {
    menu.box=false;
   }
}
}

/// <summary>
/// Locks control for the two seconds of the choke animation.
/// </summary>
public IEnumerator ahorcafunction() {
ahorca=false;
CameraRelativeControl.stop=true;
Snake.animation.Play("ahorcar",PlayMode.StopAll);
yield return new WaitForSeconds(2);
CameraRelativeControl.stop=false;
ahorca=false;
}

/// <summary>
/// Update sets rodar after starting this, and it clears it when the 1.3 s roll ends, which blocks a
/// second roll.
/// </summary>
public IEnumerator rodarfunction() {
menu.box=false;
Snake.animation.Play("jump",PlayMode.StopAll);
yield return new WaitForSeconds(1.3f);
rodar=false;
}

/// <summary>
/// Toggles crouch after a one-second animation with control locked. Standing up raises the
/// transform by one unit because Update grows the controller height from 1 to 2.
/// </summary>
public IEnumerator seagacha() {
if(agachado == true){
CameraRelativeControl.stop=true;
Snake.animation.Play("selevanta",PlayMode.StopAll);
yield return new WaitForSeconds(1);
CameraRelativeControl.stop=false;
Vector3 position = transform.position;
position.y=position.y+1;
transform.position = position;
agachado = false;
}
else{
CameraRelativeControl.stop=true;
 Snake.animation.Play("seagacha",PlayMode.StopAll);
 yield return new WaitForSeconds(1);
 CameraRelativeControl.stop=false;
 agachado = true;
 }
}

/// <summary>
/// The guard keeps a second start from shortening or stacking the two-second window.
/// </summary>
public IEnumerator inmunefunction() {
if(inmune==false){
inmune = true;
yield return new WaitForSeconds(2);
inmune = false;
}
}
}
