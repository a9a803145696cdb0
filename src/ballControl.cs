/*
 * Drives a shot in stages counted by clicks. At one click the power meter swings up and down, and
 * once hitting is toggled on, clicks is two and the ball is at rest, HitBall fires an impulse
 * along the camera's flattened forward direction. Every frame the velocity is copied into static
 * speeds, which other scripts read to tell whether the ball is at rest. Before each hit the ball's
 * slightly raised position is kept, so falls, terrain contact and retry shots can put the ball
 * back there. The "retryGovenor" pref allows one retry per hit: HitBall clears it and a retry sets
 * it.
 */
using UnityEngine;
using System.Collections;


public class ballControl : MonoBehaviour {

	public Vector3  camDirection;
	public GameObject camObject;
	public int clicks;
	public bool powerDown;
	public bool ballHit;
	public Vector3 hitPosition;
	public static float hitPower;
	public static bool ballMove;
	public static float speedX;
	public static float speedY;
	public static float speedZ;
	public AudioClip ahhhhSound;
	public AudioClip ballHitSound;
	public AudioClip retryShotPowerUpSound;
	public bool isSlowMeterPowerUp = false;
	public bool isJumpBallPowerUp = false;
	public bool isHitting = false;
	public GameObject innerPower;
	
	
	
	//----------------------------------------------------------
	// Use this for initialization
	//----------------------------------------------------------
	public void Start () {
		
		PlayerPrefs.SetInt("retryGovenor", 0);
		innerPower = GameObject.FindWithTag("innerPower");
	}
	
	//----------------------------------------------------------
	// update is called every frame
	//----------------------------------------------------------
	public void Update () {
		
		// Copied before the isHitting check, so the statics track the velocity even when no hit is
		// pending.
		speedX = rigidbody.velocity.x;
		speedY = rigidbody.velocity.y;
		speedZ = rigidbody.velocity.z;

		if(isHitting)
		{
			// The comparison is exact, so a ball still creeping slightly does not count as at rest
			// and the hit waits.
			if(speedX == 0 && speedY == 0 && speedZ == 0)
			{
				ballMove = false;
			
				if (clicks == 2)
				{
					// HitBall resets clicks and turns isHitting off before its first yield, so
					// this starts only once per shot.
					StartCoroutine_Auto(HitBall());
				}
			}

			CheckSpeed();
		}
		
		if (clicks == 1) 
		{
			float t = Time.deltaTime;
			
			// The meter rises at 9 per second until it reaches 18, about two seconds, then falls
			// at 9 per second to zero and rises again; powerDown holds the direction between
			// frames.
			if (hitPower >= 18 || powerDown)
			{
				powerDown = true;
			
				if (hitPower > 0 && powerDown)
					hitPower = hitPower - 9 * t;
				else
					powerDown = false;
			}
			else
				hitPower = hitPower + 9 * t;
		}
		
	}
	
	public void fallReached (bool isRetryShotPowerUp) {
		
		
		
		if(!isRetryShotPowerUp) 
		
		{
			
			audio.PlayOneShot(ahhhhSound);
			transform.position = hitPosition;
			rigidbody.velocity = new Vector3 (0, 0, 0);
		}
		
		else {
			
			print ("fallReached - Retry");
			
			float x = rigidbody.velocity.x;
			float y = rigidbody.velocity.y;
			float z = rigidbody.velocity.z;
			
			
			// A retry needs at least one counted hit and a ball at rest.
			if (game.noOfHits > 0 && x == 0 && y == 0 && z == 0) {
				
				if (PlayerPrefs.GetInt ("retryGovenor") == 0) 
				{
					
					PlayerPrefs.SetInt("retryGovenor", 1);
					
					// On a retry shot, set the global hit count back 1.
					game.noOfHits--;
					
					audio.PlayOneShot (retryShotPowerUpSound);
					
					transform.position = hitPosition;
					rigidbody.velocity = new Vector3 (0, 0, 0);
					
					int shotRetry = PlayerPrefs.GetInt ("shotRetry");

					// A count of 999999 is left as is; any other count drops by one.
					if(shotRetry != 999999)
					{
						shotRetry--;
		
						PlayerPrefs.SetInt ("shotRetry", shotRetry);
					}
				}
				
				else
					print ("YOU MUST HIT THE BALL TO DO ANOTHER RETRY");
			}
		}
	}
	
	public void toggleHit()
	{
		if(!isHitting)
			isHitting = true;
		else
			isHitting = false;	
	}
	
	public bool CheckSpeed () {
		
		speedX = rigidbody.velocity.x;
		speedY = rigidbody.velocity.y;
		speedZ = rigidbody.velocity.z;
		
		
		if (speedX == 0 && speedY == 0 && speedZ == 0)
			return true;
			
		return false;
	}
	
	public IEnumerator HitBall () {
		
		PlayerPrefs.SetInt("retryGovenor", 0);
		ballMove = true;
		
		camObject = GameObject.FindWithTag ("ballCam");
		camDirection = camObject.transform.forward;
		// Zeroing y keeps the push horizontal, and the later normalize makes its size equal
		// hitPower.
		camDirection.y = 0;
		
		
		hitPosition = transform.position;
		// Raised 0.2 units, so a reset ball is placed slightly above the spot it was hit from.
		hitPosition.y = hitPosition.y + .2f;
		
		audio.PlayOneShot (ballHitSound);


		if(!isJumpBallPowerUp)
			rigidbody.AddForce (camDirection.normalized * hitPower, ForceMode.Impulse);
		
		else
		{
			print ("jump was called");
			rigidbody.AddForce (Vector3.up * hitPower, ForceMode.Impulse);
			rigidbody.AddForce (camDirection.normalized * hitPower, ForceMode.Impulse);

			int shots = PlayerPrefs.GetInt("jumpBall");
			
			if(shots != 999999)
			{
				shots --;
				
				PlayerPrefs.SetInt("jumpBall", shots);
			}
			
		}
		
		if(isSlowMeterPowerUp)
		{
			int slowInt = PlayerPrefs.GetInt("slowPower");
			
			// Only a stored value of exactly 55 is cleared to zero.
			if(slowInt == 55)
			{
				PlayerPrefs.SetInt("slowPower",0);
			}
		}	
		
		clicks = 0;
		hitPower = 0;
		isJumpBallPowerUp = false;
		isSlowMeterPowerUp = false;
		toggleHit();
	
		
		// The hit is counted 0.1 seconds after the impulse, not in the same frame.
		yield return new WaitForSeconds (.1f);
		game.noOfHits ++;
	}

	public void OnCollisionEnter (Collision col) {
		// Touching the "terrian" tag puts the ball back at the last hit position, like a non-retry
		// fall.
		if (col.gameObject.tag == "terrian") {
			transform.position = hitPosition;
			audio.PlayOneShot(ahhhhSound);
			rigidbody.velocity = new Vector3 (0, 0, 0);
			
		}
		
	}
	
	
	
}
