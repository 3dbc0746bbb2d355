/*
 * Makes the goalkeeper dive when Kick_Ball reports an approaching ball and puts it back two
 * seconds later. GoalKeeperReaction picks an Animator trigger at random on "Level 1", and from the
 * BallHolder position on "Level 2" and "Level 3", which share the same logic. It then sets
 * StartResetTimer, which Update counts until ResetGoalKeeper returns the animation to "Idle" and
 * recentres "___GoalKeeper_Grp". Other level names only play the jump sound: there is no dive and
 * no reset.
 */
using UnityEngine;

public class GoalKeeper_Behaviour : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake; Kick_Ball calls GoalKeeperReaction through this.
	/// </summary>
	public static GoalKeeper_Behaviour Instance;
	public bool StartResetTimer;
	public float ResetTimer;
	public AudioClip Jump_Sds;
	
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
		if(StartResetTimer == true)
		{
			// Adds each frame's time, so the reset fires on the first frame after more than 2
			// seconds. The timer then restarts from zero for the next shot.
			ResetTimer = Time.deltaTime+ResetTimer;
			if(ResetTimer>2)
			{
				ResetTimer = 0;
				StartResetTimer = false;
				this.ResetGoalKeeper();
			}
		}
	}
	
//=============================================================================================================
	
	public void GoalKeeperReaction()
	{
		this.audio.PlayOneShot(Jump_Sds);
		if(Game_Level_Manager.Instance.CurrentLevel == "Level 1")
		{
			// Random.Range with int bounds excludes the upper bound, so values 0 to 5 pick one of
			// the six triggers.
			int RandomDirection = Random.Range(0,6);
			switch(RandomDirection)
			{
			case 0 : this.gameObject.GetComponent<Animator>().SetTrigger("Left_Down");break;
			case 1 : this.gameObject.GetComponent<Animator>().SetTrigger("Left_Up");break;
			case 2 : this.gameObject.GetComponent<Animator>().SetTrigger("Right_Down");break;
			case 3 : this.gameObject.GetComponent<Animator>().SetTrigger("Right_Up");break;
			case 4 : this.gameObject.GetComponent<Animator>().SetTrigger("Up");break;
			case 5 : this.gameObject.GetComponent<Animator>().SetTrigger("Down");break;
			}
			StartResetTimer = true;
		}
		else if(Game_Level_Manager.Instance.CurrentLevel == "Level 2")
		{
			// The defaults hold at the exact bounds: an x of ±0.3 stays "Mid" and a y of 0.6 stays
			// "Down".
			string x = "Mid";
			string y = "Down";
			// For example, a ball at (0.5, 0.8) gives "Right" and "Up", so the "Right_Up" trigger.
			// A ball at (0.1, 0.2) gives "Mid" and "Down".
			if(Game_Level_Manager.Instance.BallHolder.transform.position.x > -0.3f && Game_Level_Manager.Instance.BallHolder.transform.position.x < 0.3f)
				x = "Mid";
			if(Game_Level_Manager.Instance.BallHolder.transform.position.x < -0.3f)
				x = "Left";
			if(Game_Level_Manager.Instance.BallHolder.transform.position.x > 0.3f)
				x = "Right";
			if(Game_Level_Manager.Instance.BallHolder.transform.position.y > 0.6f)
				y = "Up";
			if(Game_Level_Manager.Instance.BallHolder.transform.position.y < 0.6f)
				y = "Down";

			if(x == "Mid" && y == "Down")
			{
				this.gameObject.GetComponent<Animator>().SetTrigger("Down");
				GameObject GoalKeeperGrp = GameObject.Find("___GoalKeeper_Grp");
				// For centre shots the whole keeper group slides sideways to the ball's x. Its y
				// and z come from this object, not from the group.
				GoalKeeperGrp.transform.position = new Vector3(Game_Level_Manager.Instance.BallHolder.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
			}
				
			if(x == "Mid" && y == "Up")
			{
				this.gameObject.GetComponent<Animator>().SetTrigger("Up");
				GameObject GoalKeeperGrp = GameObject.Find("___GoalKeeper_Grp");
				GoalKeeperGrp.transform.position = new Vector3(Game_Level_Manager.Instance.BallHolder.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
			}
				
			if(x == "Left" && y == "Down")
				this.gameObject.GetComponent<Animator>().SetTrigger("Left_Down");
			if(x == "Left" && y == "Up")
				this.gameObject.GetComponent<Animator>().SetTrigger("Left_Up");
			if(x == "Right" && y == "Down")
				this.gameObject.GetComponent<Animator>().SetTrigger("Right_Down");
			if(x == "Right" && y == "Up")
				this.gameObject.GetComponent<Animator>().SetTrigger("Right_Up");
			// Side shots only animate; the group stays where it is.
			StartResetTimer = true;
		}
		else if(Game_Level_Manager.Instance.CurrentLevel == "Level 3")
		{
			// Same zoning and triggers as "Level 2".
			string x = "Mid";
			string y = "Down";
			if(Game_Level_Manager.Instance.BallHolder.transform.position.x > -0.3f && Game_Level_Manager.Instance.BallHolder.transform.position.x < 0.3f)
				x = "Mid";
			if(Game_Level_Manager.Instance.BallHolder.transform.position.x < -0.3f)
				x = "Left";
			if(Game_Level_Manager.Instance.BallHolder.transform.position.x > 0.3f)
				x = "Right";
			if(Game_Level_Manager.Instance.BallHolder.transform.position.y > 0.6f)
				y = "Up";
			if(Game_Level_Manager.Instance.BallHolder.transform.position.y < 0.6f)
				y = "Down";

			if(x == "Mid" && y == "Down")
			{
				this.gameObject.GetComponent<Animator>().SetTrigger("Down");
				GameObject GoalKeeperGrp = GameObject.Find("___GoalKeeper_Grp");
				GoalKeeperGrp.transform.position = new Vector3(Game_Level_Manager.Instance.BallHolder.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
			}
				
			if(x == "Mid" && y == "Up")
			{
				this.gameObject.GetComponent<Animator>().SetTrigger("Up");
				GameObject GoalKeeperGrp = GameObject.Find("___GoalKeeper_Grp");
				GoalKeeperGrp.transform.position = new Vector3(Game_Level_Manager.Instance.BallHolder.transform.position.x,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
			}
				
			if(x == "Left" && y == "Down")
				this.gameObject.GetComponent<Animator>().SetTrigger("Left_Down");
			if(x == "Left" && y == "Up")
				this.gameObject.GetComponent<Animator>().SetTrigger("Left_Up");
			if(x == "Right" && y == "Down")
				this.gameObject.GetComponent<Animator>().SetTrigger("Right_Down");
			if(x == "Right" && y == "Up")
				this.gameObject.GetComponent<Animator>().SetTrigger("Right_Up");
			StartResetTimer = true;
		}
	}
	
	/// <summary>
	/// Called by Update when the timer expires. It puts the group back at x 0, again using this
	/// object's y and z.
	/// </summary>
	public void ResetGoalKeeper()
	{
		this.gameObject.GetComponent<Animator>().SetTrigger("Idle");
		GameObject GoalKeeperGrp = GameObject.Find("___GoalKeeper_Grp");
		GoalKeeperGrp.transform.position = new Vector3(0,this.gameObject.transform.position.y,this.gameObject.transform.position.z);
	}
	
//=============================================================================================================
}
