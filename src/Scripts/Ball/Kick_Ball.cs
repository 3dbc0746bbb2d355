/*
 * Drives one ball through a shot and uses the GameObject's name as its state: "Ball" until the
 * pointer enters it, "Touch" while in flight, then "Goal" or "Fail" once a trigger decides the
 * outcome. Update removes the ball when it leaves the sides, tracks mouse direction before the
 * shot and asks GoalKeeper_Behaviour to react once the ball comes near. OnTriggerEnter updates
 * Game_Level_Manager's counts and their encoded copies through MAC_Core_Manager.VarsWave.
 */
using UnityEngine;

public class Kick_Ball : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake, so with several balls it points to the one that woke most recently.
	/// </summary>
	public static Kick_Ball Instance;

	public bool LeftDirection;
	public bool RightDirection;
	public bool UpDirection;
	public bool DownDirection;
	public bool BallSlerpState;
	public float BallSlerpForce;

	public GameObject GoalKeeper;
	
	public AudioClip BallBounce_Sds;
	
	private void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Outside ±2.65 on x the ball is removed at once, whatever its state.
		if(this.gameObject.transform.position.x < -2.65) 
			    Destroy(this.gameObject);
			
		if(this.gameObject.transform.position.x > 2.65) 
			    Destroy(this.gameObject);
			
		// Mouse movement is read only before the shot. A positive Mouse X (a rightward move) sets
		// LeftDirection.
		if(this.gameObject.name != "Touch")
		{
			if(Input.GetAxis("Mouse X") > 0)
			{
				this.LeftDirection = true;
				this.RightDirection = false;
			}
				
			if(Input.GetAxis("Mouse X") < 0)
			{
				this.LeftDirection = false;
				this.RightDirection = true;
			}
				
			if(Input.GetAxis("Mouse Y") > 0)
				this.UpDirection = true;
			if(Input.GetAxis("Mouse Y") < 0)
				this.DownDirection = true;
		}

		// Only a ball that is not in the "Touch" state has its ConstantForce zeroed and switched
		// off here; a ball in flight keeps it.
		if(this.BallSlerpState)
		{
			if(this.gameObject.GetComponent<ConstantForce>().enabled == true)
			{
				if(this.gameObject.name == "Touch")
					this.gameObject.transform.TransformDirection(Vector3.forward);

				else
				{
					this.BallSlerpState = false;
					this.gameObject.GetComponent<ConstantForce>().force = Vector3.zero;
					this.gameObject.GetComponent<ConstantForce>().enabled = false;
				}
			}
		}
		
		// This is checked every frame, but clearing GoalKeeper afterwards makes the reaction fire
		// once per shot. OnMouseEnter assigns GoalKeeper when the shot starts.
		if(GoalKeeper!=null && Vector3.Distance(this.gameObject.transform.position,GoalKeeper.transform.position)<4)// Detect Collision Between Ball & GoalKeeper Boxes
		{
			GoalKeeper_Behaviour.Instance.GoalKeeperReaction();
			GoalKeeper = null;
		}
	}
	
//=============================================================================================================
	
	void OnMouseEnter()
	{
		// The name changes to "Touch" straight away, so a second pass of the pointer can't shoot
		// again.
		if(this.gameObject.name == "Ball")
		{
			Player_Behaviour.Instance.PlayerShoot();
			this.gameObject.name = "Touch";
			GoalKeeper = GameObject.Find("GoalKeeper");
		}
	}
	
//=============================================================================================================
	
	void OnCollisionEnter(Collision collision)
    {
		this.audio.PlayOneShot(BallBounce_Sds);
    }
	
	void OnTriggerEnter(Collider other) 
    {
			// Any of these fourteen keeper collider names counts as a save.
			if(other.gameObject.name == "GoalKeeper_Body" ||
				other.gameObject.name == "GoalKeeper_Head" ||
				other.gameObject.name == "GoalKeeper_L_Arm_a" ||
				other.gameObject.name == "GoalKeeper_L_Arm_b" ||
				other.gameObject.name == "GoalKeeper_L_Arm_c" ||
				other.gameObject.name == "GoalKeeper_R_Arm_a" ||
				other.gameObject.name == "GoalKeeper_R_Arm_b" ||
				other.gameObject.name == "GoalKeeper_R_Arm_c" ||
				other.gameObject.name == "GoalKeeper_L_Foot_a" ||
				other.gameObject.name == "GoalKeeper_L_Foot_b" ||
				other.gameObject.name == "GoalKeeper_L_Foot_c" ||
				other.gameObject.name == "GoalKeeper_R_Foot_a" ||
				other.gameObject.name == "GoalKeeper_R_Foot_b" ||
				other.gameObject.name == "GoalKeeper_R_Foot_c")
			{
				if(this.gameObject.name == "Touch")
				{
					Game_Level_Manager.Instance.audio.PlayOneShot(Game_Level_Manager.Instance.Fail_Sds);
					print("GoalKeeper Collision Part : "+other.gameObject.name+" Save");
					this.gameObject.GetComponent<ConstantForce>().enabled = false;
					// All three levels clear the velocity and then apply the same backward push of
					// 600.
					this.gameObject.rigidbody.velocity = Vector3.zero;
					if(Game_Level_Manager.Instance.CurrentLevel == "Level 1")
						this.gameObject.rigidbody.AddForce(-Vector3.forward*600);
					
					if(Game_Level_Manager.Instance.CurrentLevel == "Level 2")
						this.gameObject.rigidbody.AddForce(-Vector3.forward*600);
					if(Game_Level_Manager.Instance.CurrentLevel == "Level 3")
						this.gameObject.rigidbody.AddForce(-Vector3.forward*600);
					// The ball is renamed before the goal checks below run, so those checks skip
					// it and a saved ball can't also count as a goal or a miss.
					this.gameObject.name = "Fail";
					Game_Level_Manager.Instance.NbrOfFails+=1;
					// Decodes __NOF with index 2, adds one and re-encodes it with index 1. For
					// example, "35xyz" reads back as 5 and is written as 6 spread with fresh
					// filler.
					Game_Level_Manager.Instance.__NOF = (string)MAC_Core_Manager.Instance.VarsWave((int)MAC_Core_Manager.Instance.VarsWave(Game_Level_Manager.Instance.__NOF,2,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C)+1,1,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C);
					
					// The one-second delay lets the push-back and the sound play before the ball
					// is removed.
					Destroy(this.gameObject,1);
				}
			}
			if(this.gameObject.name == "Touch")
			{
				if(other.gameObject.name == "Goal_Detector_In")
				{
					Game_Level_Manager.Instance.audio.PlayOneShot(Game_Level_Manager.Instance.Goal_Sds);
					this.gameObject.GetComponent<ConstantForce>().enabled = false;
					this.gameObject.rigidbody.velocity = Vector3.zero;
					Game_Level_Manager.Instance.NbrOfGoals++;
					Game_Level_Manager.Instance.__NOG = (string)MAC_Core_Manager.Instance.VarsWave((int)MAC_Core_Manager.Instance.VarsWave(Game_Level_Manager.Instance.__NOG,2,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C)+1,1,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C);
					this.gameObject.name = "Goal";
					Destroy(this.gameObject,1);
				}
			}
			if(this.gameObject.name == "Touch")
			{
				// Hitting a side or top detector while still in flight counts as a miss.
				if(other.gameObject.name == "Goal_Detector_Left" || other.gameObject.name == "Goal_Detector_Right" || other.gameObject.name == "Goal_Detector_Up")
				{
					Game_Level_Manager.Instance.audio.PlayOneShot(Game_Level_Manager.Instance.Fail_Sds);
					this.gameObject.name = "Fail";
					Game_Level_Manager.Instance.NbrOfFails+=1;
					Game_Level_Manager.Instance.__NOF = (string)MAC_Core_Manager.Instance.VarsWave((int)MAC_Core_Manager.Instance.VarsWave(Game_Level_Manager.Instance.__NOF,2,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C)+1,1,MAC_Core_Manager.Instance.MAC.M,MAC_Core_Manager.Instance.MAC.A,MAC_Core_Manager.Instance.MAC.C);
					Destroy(this.gameObject,1);
				}
			}
    }
	
//=============================================================================================================
}
