// The host's part of The Goal's scene, the part that Unity plays: the scene's objects and inspector fields,
// frames, the mouse, and the physics, animation and web page events. The game's work is all in src/.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public class Stadium
{
	public const float Frame = 0.1f;

	public GameObject Managers;
	public GameObject Player;
	public GameObject GoalKeeper;
	public GameObject Ball;

	// the scene's objects first, their components after, in Unity's order: MAC_Core_Manager wakes first
	public Stadium(string level)
	{
		Engine.Reset();
		string[,] keys = { { "MCM_R1", "97" }, { "MCM_R2", "61" }, { "MCM_R3", "13" }, { "MCM_R4", "29" }, { "MCM_K", "50" }, { "MCM_S", "1003" } };
		for(int i=0;i<keys.GetLength(0);i++)
			new GameObject(keys[i,1]).tag = keys[i,0];

		Managers = new GameObject("MAC_Core_Manager");
		GameObject levelManager = new GameObject("Game_Level_Manager");
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		Player = new GameObject("Striker");
		GameObject playerGroup = new GameObject("___Player_Grp");
		playerGroup.transform.parent = Player.transform;
		string[] bones = { "Player", "Neck", "Root", "R_Knee" };
		float[] heights = { 0.9f, 1.5f, 1f, 0.5f };
		for(int i=0;i<bones.Length;i++)
			new GameObject(bones[i]).transform.position = new Vector3(0,heights[i],-12);
		GoalKeeper = new GameObject("GoalKeeper");
		new GameObject("___GoalKeeper_Grp");
		foreach(string part in new[] { "GoalKeeper_Body", "Goal_Detector_In", "Goal_Detector_Left", "Goal_Detector_Right", "Goal_Detector_Up" })
			new GameObject(part).AddComponent<Collider>();

		Managers.AddComponent<MAC_Core_Manager>();
		Managers.AddComponent<MAC_Vars_Holder>();
		levelManager.AddComponent<AudioSource>();
		Game_Level_Manager manager = levelManager.AddComponent<Game_Level_Manager>();
		manager.CurrentLevel = level;
		manager.Goal_Sds = new AudioClip("Goal");
		manager.Fail_Sds = new AudioClip("Fail");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>().Play();
		Player.AddComponent<Animator>();
		Player.AddComponent<Player_Behaviour>();
		GoalKeeper.AddComponent<Animator>();
		GoalKeeper.AddComponent<AudioSource>();
		GoalKeeper.AddComponent<GoalKeeper_Behaviour>().Jump_Sds = new AudioClip("Jump");
	}

	// a new "Ball", set as the level's BallHolder
	public GameObject NewBall(Vector3 position)
	{
		Ball = new GameObject("Ball");
		Ball.transform.position = position;
		Ball.AddComponent<Rigidbody>();
		Ball.AddComponent<ConstantForce>().force = new Vector3(0,0,10);
		Ball.AddComponent<TrailRenderer>().enabled = false;
		Ball.AddComponent<AudioSource>();
		Ball.AddComponent<Destroy_Object>().enabled = false;
		Ball.AddComponent<Kick_Ball>().BallBounce_Sds = new AudioClip("Bounce");
		Game_Level_Manager.Instance.BallHolder = Ball;
		return Ball;
	}

	// the mouse's run-up and touch, the animation's events, the ball's flight to the keeper and one frame
	public void Kick(float mouseX, float mouseY, Vector3 nearKeeper)
	{
		NewBall(new Vector3(0,0.11f,-11));
		Input.SetAxis("Mouse X",mouseX);
		Input.SetAxis("Mouse Y",mouseY);
		Engine.RunFrame(Frame);
		Ball.SendMessage("OnMouseEnter");
		Player.SendMessage("PositionPlayer");
		Player.SendMessage("KickBall");
		Ball.transform.position = nearKeeper;
		Engine.RunFrame(Frame);
	}

	// a whole shot, ended by the trigger that the ball meets; frames run until the ball is gone and the keeper is back
	public string Shoot(float mouseX, float mouseY, Vector3 nearKeeper, string detector)
	{
		Kick(mouseX,mouseY,nearKeeper);
		string shot = Player.GetComponent<Animator>().triggers.Last();
		string dive = GoalKeeper.GetComponent<Animator>().triggers.Last();
		Ball.SendMessage("OnTriggerEnter",GameObject.Find(detector).GetComponent<Collider>());
		string outcome = Ball.name;
		while(Ball || GoalKeeper.GetComponent<GoalKeeper_Behaviour>().StartResetTimer)
			Engine.RunFrame(Frame);
		Player.SendMessage("ResetPlayer");
		return shot+", keeper "+dive+", "+detector+": "+outcome;
	}

	// the stand-in score server on a free loopback port, with the ranking that ships beside the example; WWW is pointed at it
	public static GameServer StartScoreServer()
	{
		int port = GameServer.FreePort();
		GameServer server = new GameServer(port,Path.Combine(AppContext.BaseDirectory,"ranking.txt"));
		server.Start();
		Environment.SetEnvironmentVariable("THE_GOAL_WEB_HOST","http://127.0.0.1:"+port);
		return server;
	}

	public static int ReadBack(string scrambled)
	{
		MAC_Core_Manager core = MAC_Core_Manager.Instance;
		return (int)core.VarsWave(scrambled,2,core.MAC.M,core.MAC.A,core.MAC.C);
	}
}
