/*
 * Runs the player's shot. PlayerShoot compares the ball's height with the Neck, Root and R_Knee
 * joints, fires the matching Animator shot trigger and stores a target position in
 * PlayerBallRelativePos. PositionPlayer then freezes the ball and moves the player group there, so
 * it must follow PlayerShoot. KickBall detaches the group and launches the ball, and ResetPlayer
 * restores a per-level start point.
 */
using UnityEngine;

public class Player_Behaviour : MonoBehaviour {
    
    /// <summary>
    /// Set in Awake to whichever instance woke last; other scripts reach the player through it.
    /// </summary>
    public static Player_Behaviour Instance;

    private GameObject PlayerMesh;

    /// <summary>
    /// Holds a world position, not an offset. It stays Vector3.zero until a shot band matches, so
    /// positioning before any shot sends the group to the origin.
    /// </summary>
    public Vector3 PlayerBallRelativePos = Vector3.zero;

    void Awake() {
    
        Instance = this;

        // Found once by name; if no active "Player" object exists at Awake this stays null and
        // PositionPlayer and ResetPlayer throw.
        PlayerMesh = GameObject.Find("Player");
    }

    void Start() {
    
    
    
    }

    void Update() {
    
    
    
    }

    public void PlayerShoot(){

        if(Game_Level_Manager.Instance.BallHolder){

            GameObject PlayerNeck = GameObject.Find("Neck");
            GameObject PlayerRoot = GameObject.Find("Root");
            GameObject PlayerRightKnee = GameObject.Find("R_Knee");

            // Each target is the ball's world position shifted by a fixed offset per shot type;
            // for a ball at (1, 2, 5), HeadPos is (1.38, 0.09, 4.17).
            Vector3 DownPos = new Vector3(Game_Level_Manager.Instance.BallHolder.transform.position.x-0.13f,Game_Level_Manager.Instance.BallHolder.transform.position.y-0.31f,Game_Level_Manager.Instance.BallHolder.transform.position.z+0.22f);
            Vector3 UpPos = new Vector3(Game_Level_Manager.Instance.BallHolder.transform.position.x,Game_Level_Manager.Instance.BallHolder.transform.position.y-1.21f,Game_Level_Manager.Instance.BallHolder.transform.position.z-0.69f);
            Vector3 MiddlePos = new Vector3(Game_Level_Manager.Instance.BallHolder.transform.position.x-0.29f,Game_Level_Manager.Instance.BallHolder.transform.position.y-0.59f,Game_Level_Manager.Instance.BallHolder.transform.position.z-0.78f);
            Vector3 HeadPos = new Vector3(Game_Level_Manager.Instance.BallHolder.transform.position.x+0.38f,Game_Level_Manager.Instance.BallHolder.transform.position.y-1.91f,Game_Level_Manager.Instance.BallHolder.transform.position.z-0.83f);

            // Bands use strict comparisons, so a ball exactly at a joint's height matches none: no
            // trigger fires and the previous position is kept.
            if(Game_Level_Manager.Instance.BallHolder.transform.position.y > PlayerNeck.transform.position.y){
                
                gameObject.GetComponent<Animator>().SetTrigger("Right_Head_Shoot");
                PlayerBallRelativePos = HeadPos;
            }

            if(Game_Level_Manager.Instance.BallHolder.transform.position.y < PlayerNeck.transform.position.y){
                if(Game_Level_Manager.Instance.BallHolder.transform.position.y > PlayerRoot.transform.position.y){
                    gameObject.GetComponent<Animator>().SetTrigger("Right_Up_Shoot");
                    PlayerBallRelativePos = UpPos;
                }

            }
                  
            if(Game_Level_Manager.Instance.BallHolder.transform.position.y < PlayerRoot.transform.position.y){
                if(Game_Level_Manager.Instance.BallHolder.transform.position.y > PlayerRightKnee.transform.position.y){

                    gameObject.GetComponent<Animator>().SetTrigger("Right_Middle_Shoot");
                    PlayerBallRelativePos = MiddlePos;
                }
            }

            if(Game_Level_Manager.Instance.BallHolder.transform.position.y < PlayerRightKnee.transform.position.y){
                gameObject.GetComponent<Animator>().SetTrigger("Right_Down_Shoot");
                PlayerBallRelativePos = DownPos;
            }
        }
    }

    public void PositionPlayer(){

        PlayerMesh.SetActive(true);

        if(Game_Level_Manager.Instance.BallHolder){    
        
			Camera.main.GetComponent<AudioSource>().Stop ();

            // Holds the ball still without gravity or spin while the player moves to it; KickBall
            // restores gravity and rotation.
            Game_Level_Manager.Instance.BallHolder.rigidbody.velocity = Vector3.zero;
            Game_Level_Manager.Instance.BallHolder.rigidbody.useGravity = false;
            Game_Level_Manager.Instance.BallHolder.rigidbody.freezeRotation = true;

            GameObject PlayerGrp = GameObject.Find("___Player_Grp");

            PlayerGrp.transform.position = PlayerBallRelativePos;

        }
    }

    public void KickBall(){

        GameObject PlayerGrp = GameObject.Find("___Player_Grp");
        // Runs even with no ball, keeping the group's world position but no longer following its
        // parent.
        PlayerGrp.transform.parent = null;

        if(Game_Level_Manager.Instance.BallHolder){
            
            Kick_Ball.Instance.audio.PlayOneShot(Kick_Ball.Instance.BallBounce_Sds);
               
            Game_Level_Manager.Instance.BallHolder.rigidbody.useGravity = true;
            Game_Level_Manager.Instance.BallHolder.rigidbody.freezeRotation = false;

            Kick_Ball.Instance.BallSlerpForce = 0f;
            // Pushes along world +z with the default force mode, after gravity is back on.
            Game_Level_Manager.Instance.BallHolder.rigidbody.AddForce(Vector3.forward*1000);
            Kick_Ball.Instance.BallSlerpState = true;
            
            Game_Level_Manager.Instance.BallHolder.GetComponent<Destroy_Object>().enabled = true;
            Game_Level_Manager.Instance.BallHolder.GetComponent<TrailRenderer>().enabled = true;

            Game_Level_Manager.Instance.BallHolder.name = "Touch";
        }
    }

    public void ResetPlayer(){

        PlayerMesh.SetActive(true);

        gameObject.GetComponent<Animator>().SetTrigger("Idle");

        // Names must match exactly and only z differs between levels; any other level leaves the
        // player where it is.
        if(Game_Level_Manager.Instance.CurrentLevel == "Level 1")
            gameObject.transform.position = new Vector3(0f,0.05f,-18.87f);

        if(Game_Level_Manager.Instance.CurrentLevel == "Level 2")
            gameObject.transform.position = new Vector3(0f,0.05f,-22.83f);

        if(Game_Level_Manager.Instance.CurrentLevel == "Level 3")
            gameObject.transform.position = new Vector3(0f,0.05f,-26.8f);
    }
}
