using UnityEngine;

/// <summary>
/// On-screen touch joystick drawn by this object's GUITexture. A finger that begins on the texture holds
/// the stick: the texture follows it within reach pixels of its rest place, and position gives each axis
/// from -1 to 1 of that reach. Quick taps in a row add up in tapCount, which falls back to 0 once the
/// finger has been up for tapTime seconds.
/// </summary>
[RequireComponent(typeof(GUITexture))]
public class Joystick : MonoBehaviour
{
	public Vector2 position;
	public int tapCount;
	public float reach = 60;
	public float tapTime = 0.3f;

	private Rect rest;
	private int finger = -1;
	private float sinceLift = float.MaxValue;

	void Start () {
		rest = guiTexture.pixelInset;
	}

	public bool IsFingerDown () {
		return finger != -1;
	}

	public void Disable () {
		enabled = false;
	}

	void OnDisable () {
		LetGo();
	}

	void LetGo () {
		if (finger != -1) guiTexture.pixelInset = rest;
		finger = -1;
		position = Vector2.zero;
	}

	void Update () {
		sinceLift += Time.deltaTime;
		if (finger == -1 && sinceLift > tapTime) tapCount = 0;
		// A finger that lifted while this object was inactive is let go.
		bool held = false;
		for (int i = 0; i < Input.touchCount; i++) held |= Input.GetTouch(i).fingerId == finger;
		if (!held) LetGo();
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			if (finger == -1 && touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
			{
				finger = touch.fingerId;
				tapCount = sinceLift <= tapTime ? tapCount + 1 : 1;
			}
			if (touch.fingerId != finger) continue;
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				LetGo();
				sinceLift = 0;
				continue;
			}
			float dx = Mathf.Clamp(touch.position.x - (rest.x + rest.width / 2), -reach, reach);
			float dy = Mathf.Clamp(touch.position.y - (rest.y + rest.height / 2), -reach, reach);
			position = new Vector2(dx / reach, dy / reach);
			guiTexture.pixelInset = new Rect(rest.x + dx, rest.y + dy, rest.width, rest.height);
		}
	}
}
