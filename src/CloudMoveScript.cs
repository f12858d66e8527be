/*
 * Moves a cloud sideways at a constant speed: Update computes the x velocity (xspeed times
 * xdirection, -10 by default) and FixedUpdate writes it to the Rigidbody2D with y zeroed on every
 * physics step.
 */
using UnityEngine;

public class CloudMoveScript : MonoBehaviour {

	public float xspeed = 10.0f;
	float xmovement;
	public float xdirection = -1;
	float stageLimitOffset = 20.0f;
	Vector4 stageLimits;
	Rigidbody2D rigidbody;
	
	// Use this for initialization
	void Start () {
		rigidbody = GetComponent<Rigidbody2D>();
		stageLimits = GlobalFunctions.GetStageLimits();
	}
	
	// Update is called once per frame
	void Update () {
		// The cloud is destroyed once its x passes stageLimits.z plus stageLimitOffset (20).
		if (transform.position.x > stageLimits.z + stageLimitOffset) {
			Destroy(gameObject);
		}
		
		xmovement = xspeed * xdirection;
	}
	
	void FixedUpdate() {
		Vector2 velocity = rigidbody.velocity;
		velocity.x = xmovement;
		velocity.y = 0;
		rigidbody.velocity = velocity;
	}

}
