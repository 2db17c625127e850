/*
 * Drives the player ship: A and D ramp a turn rate, W and S ramp speed, and the ship always moves
 * forward at currentSpeed. Held fire spawns projectiles in bursts. Enemy or enemy-projectile
 * collisions set isHit, slow the ship and show the damage material until Timer, run at the end of
 * Update, ends that window and calls Damage on Taunts. BoundaryCheck, run in FixedUpdate, bounces
 * the ship off a rectangle of ±90 on x and ±65 on z.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {
	public float topSpeed= 5.0f;
	public float acceleration = 5.0f;
	public float deceleration = 5.0f;
	public float rotationSpeed = 90.0f;
	public float rotationAcceleration = 30.0f;
	public float minSpeed = 30.0f;
	public Vector3 offset = new Vector3(0f, 0f, 1f);
	public float fireDelay = 0.1f;
	/// <summary>
	/// Starts above the default fireDelay so the first press fires at once.
	/// </summary>
	float fireTimer= 1.0f;
	public float fireresetDelay = 1f;
	public int maxCount = 5;
	public int health = 5;
	public float damagetime = 0.5f;
	public AudioClip fireLaser;
	public AudioClip takeHit;

	float currentRotationSpeed;
	public GameObject projectile;
	float currentSpeed;
	int bulletCount;
	float resetFireTimer;
	float damageTimer;
	bool isHit;

	public Texture shout;

	// To Spawn As A Child Into Scenes
	public GameObject SpriteController;
	Taunts tauntscript;


	// Ship Modifer For Changing Color
	public GameObject shipmodel;
	public Material shipColor;
	public Material shipDamage;


	// Use this for initialization
	void Start () {
		SpriteController = GameObject.FindGameObjectWithTag ("SpriteSpawn");
		tauntscript = GetComponent<Taunts>();
		currentSpeed = minSpeed;
	}
	void FixedUpdate ()
	{
		BoundaryCheck ();
	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKey(KeyCode.A))
		{
			if(currentRotationSpeed > -rotationSpeed)
			{
				// Reversing from a right turn drops the rate to zero first, so the turn changes
				// direction without winding down; the D branch mirrors this.
				if (currentRotationSpeed > 0)
					currentRotationSpeed = 0;
				currentRotationSpeed -= rotationAcceleration * Time.deltaTime;
			}
			else
			{
				currentRotationSpeed = -rotationSpeed;
			}
		}
		else if (Input.GetKey(KeyCode.D))
		{
			if(currentRotationSpeed < rotationSpeed)
			{
				if (currentRotationSpeed < 0)
					currentRotationSpeed = 0;
				currentRotationSpeed += rotationAcceleration * Time.deltaTime;
			}
			else
			{
				currentRotationSpeed = rotationSpeed;
			}
		}
		else
		{
			currentRotationSpeed = 0;
		}
		
		if (Input.GetKey(KeyCode.W))
		{	
			if(currentSpeed < topSpeed)
			{
				currentSpeed += acceleration * Time.deltaTime;
			}
			else
			{
				currentSpeed = topSpeed;
			}
		}
		else if(Input.GetKey(KeyCode.S))
		{
			if(currentSpeed > minSpeed)
			{
				currentSpeed -= deceleration * Time.deltaTime;
			}
			else
			{
				currentSpeed = minSpeed;
			}
		}

		if(Input.GetKey (KeyCode.Mouse0) || Input.GetKey(KeyCode.Space))
		{
			// fireTimer only grows on held frames that do not fire, so the delay counts held time;
			// after maxCount shots resetFireTimer runs, held or released, until fireresetDelay
			// clears bulletCount. With defaults that is five shots about 0.1 s apart, then roughly
			// a second before the next burst.
			if(fireTimer > fireDelay)
			{
				if (bulletCount < maxCount)
				{

					audio.PlayOneShot(fireLaser,3f);
					bulletCount ++;
					fireTimer = 0;
					// Rotating offset by the ship's rotation puts the spawn point one unit ahead
					// along its facing with the default offset.
					Vector3 world = (transform.rotation * offset);
					Object.Instantiate(projectile, transform.position + world, transform.rotation);
				}
				else
				{
					resetFireTimer += Time.deltaTime;
					if (resetFireTimer > fireresetDelay)
					{
						bulletCount = 0;
						resetFireTimer = 0;
					}
				}
			}
			else
			{
				fireTimer += Time.deltaTime;
			}
		}	
		else
		{
			resetFireTimer += Time.deltaTime;
			if (resetFireTimer > fireresetDelay)
			{
				bulletCount = 0;
				resetFireTimer = 0;
			}
		}
		
		transform.Translate (Vector3.forward * Time.deltaTime * currentSpeed);
		transform.Rotate(0, currentRotationSpeed * Time.deltaTime,0);
		Timer();

	}
	// A Timer To Create Delay In Damage Events
	void Timer(){
		// damageTimer only grows while isHit, so this runs once per hit, damagetime after it; Lerp
		// with t of 1 sets the material back to shipColor.
		if(isHit){
			damageTimer += Time.deltaTime;
		}

		if(damageTimer > damagetime){
			isHit = false;

			Debug.Log("reset");
			tauntscript.Damage();

			shipmodel.renderer.material.Lerp(shipDamage, shipColor, 1.0f);
			damageTimer = 0;
		}
	}

	//Boundary Check
	void BoundaryCheck()
	{
		if (this.transform.position.x > (90) )
		{
			
			// Reflecting across the wall's normal flips the heading's x sign, e.g. (1,0,1) becomes
			// (-1,0,1), before the position is clamped back onto the wall; the other walls do the
			// same on their axis, and the else-if chain handles one wall per step.
			this.transform.forward = Vector3.Reflect(transform.forward, Vector3.left);
			Vector3 t = this.transform.position;
			t.x = 90f;
			if (currentSpeed > minSpeed)
			{
				currentSpeed /= 4;
			}
			else
			{
				currentSpeed = minSpeed;
			}
			this.transform.position = t;
		}
		else if (this.transform.position.x < (-90)  )
		{
			
			this.transform.forward = Vector3.Reflect(transform.forward, Vector3.right);
			Vector3 t = this.transform.position;
			t.x = -90f;
			
			if (currentSpeed > minSpeed)
			{
				currentSpeed /= 4;
			}
			else
			{
				currentSpeed = minSpeed;
			}
			
			this.transform.position = t;
		}
		else if (this.transform.position.z > ( 65))
		{
			this.transform.forward =Vector3.Reflect(transform.forward, Vector3.back);
			Vector3 t = this.transform.position;
			t.z = 65f;
			if (currentSpeed > minSpeed)
			{
				currentSpeed /= 4;
			}
			else
			{
				currentSpeed = minSpeed;
			}
			this.transform.position = t;
		}
		else if (this.transform.position.z < -65  )
		{
			this.transform.forward = Vector3.Reflect(transform.forward, Vector3.forward);
			Vector3 t = this.transform.position;
			t.z = -65f;
			if (currentSpeed > minSpeed)
			{
				currentSpeed /= 4;
			}
			else
			{
				currentSpeed = minSpeed;
			}
			
			this.transform.position = t;
		}
		
	}

	/// <summary>
	/// The hit sound plays on every enemy projectile contact, but the slowdown and damage colour
	/// only apply when no hit window is open; Lerp with t of 0 sets the material to shipDamage.
	/// </summary>
	void OnCollisionEnter(Collision collider)
	{
		// Checks If Legal To Take Damage And Implements Damage Event
		// Updates Color Scheme to Show Damaged State
		if(collider.gameObject.tag == "EnemyProjectile")
		{
			
			audio.PlayOneShot(takeHit, 3f);
			if(!isHit)
			{
				if (currentSpeed > minSpeed)
				{
					currentSpeed /= 8;
				}
				else
				{
					currentSpeed = minSpeed;	
				}
				shipmodel.renderer.material.Lerp(shipDamage, shipColor, 0f);
				isHit = true;
				damageTimer = 0;
				Debug.Log("hey");
				
			}
			
		}
		//Collision Would Be A Different Event Than Bullet Event But Again All Three Use The Same Code Without A Distinguish Tag To The Events
		if(collider.gameObject.tag == "Enemy" && !isHit)
		{
			if (currentSpeed > minSpeed)
			{
				currentSpeed /= 8;
			}
			else
			{
				currentSpeed = minSpeed;	
			}
			shipmodel.renderer.material.Lerp(shipDamage, shipColor, 0f);
			isHit = true;
			damageTimer = 0;
			Debug.Log("h");
		}
	}

	
	
	
	void OnCollisionStay(Collision other)
	{
		
		// Staying in contact with an Enemy starts a fresh hit each time Timer closes the previous
		// window, so the ship is hit again every damagetime seconds.
		if (other.gameObject.tag == "Enemy" && !isHit)
		{
			
			shipmodel.renderer.material.Lerp(shipDamage, shipColor, 0f);
			if (currentSpeed > minSpeed)
			{
				currentSpeed /= 8;
			}
			else
			{
				currentSpeed = minSpeed;	
			}
			isHit = true;
			damageTimer = 0;
			Debug.Log("y");
		}
		
	}
}
