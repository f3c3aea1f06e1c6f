/*
 * Turns a touch-set indicator into a golf shot and looks after the ball between shots. Update
 * reads the indicator's height as shot strength and pushes the rigidbody along its forward axis
 * when the shot button reports a touch. Once the ball slows, it ramps the drag up so the ball
 * comes to rest. A signal timer waits about one second after the ball stops, then shows the shot
 * button again and saves the resting position to PlayerPrefs. OnCollisionEnter uses that position
 * to put the ball back after it leaves the course. Shots labels the stroke count against par and
 * sets the star rating that Levels later saves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class GolfShot : MonoBehaviour

{
	/// <summary>
	/// signal starts above 10 so the shot button shows at once. Update sets it to 0 while the ball
	/// moves and raises it by 10 per second once the ball is still, so it passes 10 about one
	/// second after the ball stops.
	/// </summary>
	public float a, X, Y, Z, signal = 11f;//floats
	public GameObject indicator, shotButton, targetGolf;
	TouchPosition touchPosition;//TouchPosition script for the indicator
	TouchDetection shotDetection;//TouchDetection script for the shotButton
	CameraPosition cameraPosition;
	Levels levels;
	Text textShots;
	StarsRating starsRating;
	Achievements achievements;
	public bool shotBool, collisionHill, firstShot;
	/// <summary>
	/// numberOfShots starts at the negative value Levels sets for each level and gains one per
	/// shot, so 0 means par.
	/// </summary>
	public int numberOfShots, holeInOne;//bools and ints

	void Start()
	{
		// Each lookup goes by scene object name, so renaming one of these objects makes the lookup
		// fail.
		touchPosition = GameObject.Find("Indicator").GetComponent<TouchPosition>();
		shotDetection = GameObject.Find("Shot").GetComponent<TouchDetection>();
		cameraPosition = GameObject.Find("CameraEmptyObject").GetComponent<CameraPosition>();
		levels = GameObject.Find("LevelsEmptyObject").GetComponent<Levels>();
		textShots = GameObject.Find("TextShots").GetComponent<Text>();
		starsRating = GameObject.Find("LevelsMap").GetComponent<StarsRating>();
	}

	void OnCollisionEnter (Collision col)
	{
		// collisionHill follows the tag of the latest contact only, and it picks which speed limit
		// Update uses for braking.
		if (col.gameObject.tag == "Hill")
		{
			collisionHill = true;
		}
		else 
		{
			collisionHill = false;
		}
		
		if (col.gameObject.tag == "GolfHole")
		{
			levels.nextLevel = true;//to pass to the next level
			// Disabling the collider and freezing the body keep the ball in the hole while Levels
			// handles nextLevel.
			GetComponent<SphereCollider>().enabled = false;//disable colliders
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
		
		if (col.gameObject.tag == "Outside")
		{
			// The position comes from the last rest point Update saved. With nothing saved yet,
			// PlayerPrefs returns 0 for each axis, which places the ball at the origin.
			X = PlayerPrefs.GetFloat("PositionX");
			Y = PlayerPrefs.GetFloat("PositionY");
			Z = PlayerPrefs.GetFloat("PositionZ");
			gameObject.transform.position = new Vector3(X, Y, Z);
			gameObject.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
		}		
	}

	void Shots ()
	{
		if (firstShot == false)
		{
			// Before the first shot the raw starting value is shown, for example -9 on level 1 on
			// easy.
			textShots.text = "Number of strokes: " + numberOfShots;
		}
		
		else if (firstShot == true)
		{
			// Example: level 7 on easy starts at -5, so after 3 shots the value is -2, which shows
			// Eagle with 2 stars.
			switch(numberOfShots)
			{
				case -4:
					textShots.text = "Number of strokes: - 4\n(Condor)";
					starsRating.starsRating = 3;
					break;
				case -3:
					textShots.text = "Number of strokes: - 3\n(Double Eagle)";
					starsRating.starsRating = 3;
					break;
				case -2:
					textShots.text = "Number of strokes: - 2\n(Eagle)";
					starsRating.starsRating = 2;
					break;
				case -1:
					textShots.text = "Number of strokes: - 1\n(Birdie)";
					starsRating.starsRating = 1;
					break;
				case 0:
					textShots.text = "Number of strokes: E\n (Par)";
					starsRating.starsRating = 0;
					break;
				case 1:
					textShots.text = "Number of strokes: + 1\n(Bogey)";
					starsRating.starsRating = 0;
					break;
				case 2:
					textShots.text = "Number of strokes: + 2\n(Double Bogey)";
					starsRating.starsRating = 0;
					break;
				case 3:
					textShots.text = "Number of strokes: + 3\n(Triple Bogey)";
					starsRating.starsRating = 0;
					break;
				default:
					// Values from -5 down and from 4 up have no named case and fall through to
					// here.
					if (numberOfShots <= -5)
					{
						textShots.text = "Number of strokes: " + numberOfShots + "\n(" + -numberOfShots + " Under par)";
						starsRating.starsRating = 3;
					}
					else if (numberOfShots >= 4)
					{
						textShots.text = "Number of strokes: " + numberOfShots + "\n(" + numberOfShots + " Over par)";
						starsRating.starsRating = 0;
					}
					break;
			}
		}
	}
	
	void Update ()
	{
		Shots();
		
		if (signal <= 10)
		{
			signal = signal + 10f * Time.deltaTime;
		}
		
		// Shot strength is the indicator's local height times 7.5, so a height of 40 gives a force
		// of 300.
		a = indicator.transform.localPosition.y * 7.5f;
		
		if (shotDetection.touchStart)//when it is start hitting the ball
		{
			if (indicator.transform.localPosition.y > 0)//if the indicator is out of 0 position
			{
				// The force goes along transform.forward, which the braking step below keeps
				// turned to the camera's yaw.
				GetComponent<Rigidbody>().AddForce(transform.forward * a);	//add force to hit the ball
				indicator.transform.localPosition = new Vector2(0f,0f);//reset indicator position to 0

				// Low drag lets the ball roll, undoing the drag the braking step built up while
				// the ball was at rest.
				GetComponent<Rigidbody>().angularDrag = 0.05f;
				GetComponent<Rigidbody>().drag = 0.5f;
				numberOfShots ++;
				firstShot = true;
				touchPosition.X = 0f;
				touchPosition.Y = 0f;
				a = 0;
			}				    	
		}
		
		// While the ball is slow and angular drag is at most 50, both drags grow by 20 per second,
		// so starting from 0.05 the limit is passed after about 2.5 seconds. On a hill, braking
		// starts at the higher speed of 0.45.
		if(GetComponent<Rigidbody>().velocity.magnitude <= 0.1f && collisionHill == false && GetComponent<Rigidbody>().angularDrag <= 50f) //add angular drag and drag until it stops
		{
			gameObject.transform.rotation = Quaternion.Euler (0, cameraPosition.rotationY, 0);
			GetComponent<Rigidbody>().angularDrag = GetComponent<Rigidbody>().angularDrag + 20f * Time.deltaTime;
			GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().drag + 20f * Time.deltaTime;
		}
		
		else if(GetComponent<Rigidbody>().velocity.magnitude <= 0.45f && collisionHill == true && GetComponent<Rigidbody>().angularDrag <= 50f) //add angular drag and drag until it stops on the ramp
		{
			gameObject.transform.rotation = Quaternion.Euler (0, cameraPosition.rotationY, 0);
			GetComponent<Rigidbody>().angularDrag = GetComponent<Rigidbody>().angularDrag + 20f * Time.deltaTime;
			GetComponent<Rigidbody>().drag = GetComponent<Rigidbody>().drag + 20f * Time.deltaTime;
		}
		
		if(GetComponent<Rigidbody>().velocity.magnitude > 0.1f)
		{
			shotBool = true;
			signal = 0;
		}
		else
		{
			shotBool = false;
		}
		
		if(shotBool == true && signal <= 10)
		{
			// When the ball moves, signal was set to 0 in this same frame, so this branch holds
			// for the whole flight.
			shotButton.transform.localPosition = new Vector2(1000f,0f);//hide
			targetGolf.SetActive(false);
		}
		else if(shotBool == false && signal > 10)
		{
			// Neither branch runs during the first second at rest, so the button stays hidden
			// until signal passes 10.
			shotButton.transform.localPosition = new Vector2(350f,-170f);//unhide
			targetGolf.SetActive(true);//let camera rotate
			
			// The rest position is rewritten and saved on every frame the ball stays still, and
			// OnCollisionEnter reads it back.
			PlayerPrefs.SetFloat("PositionX", transform.position.x);
			PlayerPrefs.SetFloat("PositionY", transform.position.y);
			PlayerPrefs.SetFloat("PositionZ", transform.position.z);
			PlayerPrefs.Save();
		}
	}
}
