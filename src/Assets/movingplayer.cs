/*
 * Moves the ship by mouse drag or arrow keys while keeping it inside the camera view. Start reads
 * the screen edges in world units once, Update moves and clamps the ship every frame, and mati
 * stops movement and the linked shooter.
 */
using UnityEngine;

public class movingplayer : MonoBehaviour {

	public float speed;
	public GameObject mybody;
	public playershoot shooter;

	private float top;
	private float right;
	private float bottom;
	private float left;
	private bool ded;

	bool mdown;
	Vector3 mpos;

	void Start () {
		// Viewport (1,1) is the top-right corner and (0,0) the bottom-left, so these give the
		// world-space edges used for clamping.
		Vector3 n=Camera.main.ViewportToWorldPoint (new Vector3 (1, 1, 0));
		Vector3 m=Camera.main.ViewportToWorldPoint (new Vector3 (0, 0, 0));
		top = n.y;
		right = n.x;
		bottom = m.y;
		left = m.x;
	}

	public void mati()
	{
		ded = true;
		shooter.mati ();
	}

	void Update () {
		if (!ded) {
			// Half the body width is the margin on every edge, so the ship's side, not its centre,
			// stops at the border.
			float half = mybody.renderer.bounds.extents.x;
			if (Input.GetMouseButton (0)) {
				// The ship moves speed units per second in the direction the cursor moved since
				// last frame, not toward the cursor; with no cursor motion the direction is zero.
				if (mdown) {
					Vector3 m = Input.mousePosition;
					m = Camera.main.ScreenToWorldPoint (m);
					Vector3 v = m - mpos;
					v.Normalize ();
					Vector3 ori = transform.position;
					ori += v * speed * Time.deltaTime;
					mpos = m;
					float yy = ori.y;
					if (yy + half > top) {
						ori.y = top - half;
					}
					if (yy - half < bottom) {
						ori.y = bottom + half;
					}
					yy=ori.x;
					if (yy - half < left) {
						ori.x = left + half;
					}
					if (yy + half > right) {
						ori.x = right - half;
					}
					transform.position = ori;
				} else {
					// A new press only records the cursor, giving the next frame a delta.
					mdown = true;
					mpos = Input.mousePosition;
					mpos.z = 0;
					mpos = Camera.main.ScreenToWorldPoint (mpos);
				}
			} else {
				mdown = false;
			}
			
			if (Input.GetKey (KeyCode.UpArrow)) {
				Vector3 ori = transform.position;
				ori.y += speed * Time.deltaTime;
				if (ori.y + half > top) {
					ori.y = top - half;
				}
				transform.position = ori;
			}
			
			
			if (Input.GetKey (KeyCode.DownArrow)) {
				Vector3 ori = transform.position;
				ori.y -= speed * Time.deltaTime;
				if (ori.y - half < bottom) {
					ori.y = bottom + half;
				}
				transform.position = ori;			
			}
			if (Input.GetKey (KeyCode.LeftArrow)) {
				Vector3 ori = transform.position;
				ori.x -= speed * Time.deltaTime;
				if (ori.x - half < left) {
					ori.x = left + half;
				}
				transform.position = ori;			
			}
			if (Input.GetKey (KeyCode.RightArrow)) {
				Vector3 ori = transform.position;
				ori.x += speed * Time.deltaTime;
				if (ori.x + half > right) {
					ori.x = right - half;
				}
				transform.position = ori;
			}
		}
	}
}
