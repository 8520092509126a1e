using UnityEngine;

/// <summary>
/// First-person twin of CameraRelativeControl. While enabled it moves the player on the first-person
/// move stick, relative to where the player faces and with gravity, and on the first-person rotate stick
/// turns the player and pitches the first-person camera.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class FirstPersonControl : MonoBehaviour
{
	public Joystick moveJoystick;
	public Joystick rotateJoystick;
	public Transform cameraPivot;
	public float speed = 5;
	public Vector2 rotationSpeed = new Vector2(50, 25);
	private CharacterController character;

	void Start () {
		character = GetComponent<CharacterController>();
	}

	void Update () {
		Vector3 movement = transform.TransformDirection(new Vector3(moveJoystick.position.x, 0, moveJoystick.position.y));
		movement.y = 0;
		movement = movement.normalized * speed * Mathf.Clamp(new Vector3(moveJoystick.position.x, moveJoystick.position.y, 0).magnitude, 0, 1);
		character.Move((movement + Physics.gravity) * Time.deltaTime);

		Vector2 turn = rotateJoystick.position;
		transform.rotation = transform.rotation * Quaternion.Euler(0, turn.x * rotationSpeed.x * Time.deltaTime, 0);
		cameraPivot.localRotation = cameraPivot.localRotation * Quaternion.Euler(-turn.y * rotationSpeed.y * Time.deltaTime, 0, 0);
	}
}
