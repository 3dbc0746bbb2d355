using System.Linq;
using UnityEngine;
using Xunit;

// one scene at a time: the engine's scene is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	static string LastTrigger(GameObject gameObject)
	{
		return gameObject.GetComponent<Animator>().triggers.Last();
	}

	[Theory]
	[InlineData(1.8f, "Right_Head_Shoot", 0.38f, -1.91f, -0.83f)]
	[InlineData(1.2f, "Right_Up_Shoot", 0f, -1.21f, -0.69f)]
	[InlineData(0.8f, "Right_Middle_Shoot", -0.29f, -0.59f, -0.78f)]
	[InlineData(0.11f, "Right_Down_Shoot", -0.13f, -0.31f, 0.22f)]
	public void MouseOnTheBallPicksTheShotByItsHeight(float height, string trigger, float dx, float dy, float dz)
	{
		Stadium stadium = new Stadium("Level 1");
		GameObject ball = stadium.NewBall(new Vector3(0.5f,height,-11));
		ball.SendMessage("OnMouseEnter");
		Assert.Equal(trigger,LastTrigger(stadium.Player));
		Assert.Equal(new Vector3(0.5f+dx,height+dy,-11+dz),Player_Behaviour.Instance.PlayerBallRelativePos);
		Assert.Equal("Touch",ball.name);
		Assert.Same(stadium.GoalKeeper,Kick_Ball.Instance.GoalKeeper);
	}

	[Fact]
	public void RunUpHoldsTheBallAndTheKickSendsItForward()
	{
		Stadium stadium = new Stadium("Level 1");
		GameObject ball = stadium.NewBall(new Vector3(0,0.11f,-11));
		GameObject mesh = GameObject.Find("Player");
		GameObject group = GameObject.Find("___Player_Grp");
		mesh.SetActive(false);
		ball.rigidbody.velocity = new Vector3(0,-1,3);
		ball.SendMessage("OnMouseEnter");
		stadium.Player.SendMessage("PositionPlayer");
		Assert.True(mesh.activeSelf);
		Assert.False(Camera.main.GetComponent<AudioSource>().isPlaying);
		Assert.False(ball.rigidbody.useGravity);
		Assert.Equal(Vector3.zero,ball.rigidbody.velocity);
		Assert.Equal(Player_Behaviour.Instance.PlayerBallRelativePos,group.transform.position);

		stadium.Player.SendMessage("KickBall");
		Assert.Null(group.transform.parent);
		Assert.Equal("Bounce",ball.GetComponent<AudioSource>().played.Single().name);
		Assert.True(ball.rigidbody.useGravity);
		Assert.Equal(Vector3.forward*1000,ball.rigidbody.force);
		Assert.True(Kick_Ball.Instance.BallSlerpState);
		Assert.True(ball.GetComponent<Destroy_Object>().enabled);
		Assert.True(ball.GetComponent<TrailRenderer>().enabled);

		ball.SendMessage("OnCollisionEnter",new Collision());
		Assert.Equal(2,ball.GetComponent<AudioSource>().played.Count(clip => clip.name == "Bounce"));
	}

	[Fact]
	public void MouseRunUpIsReadUntilTheTouchAndABallOffThePitchIsDestroyed()
	{
		Stadium stadium = new Stadium("Level 1");
		GameObject ball = stadium.NewBall(new Vector3(0,0.11f,-11));
		Kick_Ball kick = ball.GetComponent<Kick_Ball>();
		Input.SetAxis("Mouse X",-0.5f);
		Input.SetAxis("Mouse Y",-0.5f);
		Engine.RunFrame(Stadium.Frame);
		Assert.True(kick.RightDirection && !kick.LeftDirection && kick.DownDirection && !kick.UpDirection);
		Input.SetAxis("Mouse X",0.5f);
		Input.SetAxis("Mouse Y",0.5f);
		Engine.RunFrame(Stadium.Frame);
		Assert.True(kick.LeftDirection && !kick.RightDirection && kick.UpDirection);

		ball.SendMessage("OnMouseEnter");
		Input.SetAxis("Mouse X",-0.5f);
		Engine.RunFrame(Stadium.Frame);
		Assert.True(kick.LeftDirection);

		ball.transform.position = new Vector3(-2.7f,0.11f,-11);
		Engine.RunFrame(Stadium.Frame);
		Assert.False(ball);
	}

	[Fact]
	public void Level1KeeperDivesOneOfSixWaysAtRandom()
	{
		Stadium stadium = new Stadium("Level 1");
		stadium.Kick(0.5f,0.5f,new Vector3(0.1f,0.3f,-1));
		Assert.Contains(LastTrigger(stadium.GoalKeeper),new[] { "Left_Down", "Left_Up", "Right_Down", "Right_Up", "Up", "Down" });
		Assert.Equal("Jump",stadium.GoalKeeper.GetComponent<AudioSource>().played.Single().name);
	}

	[Fact]
	public void Level2KeeperDivesTowardTheBallAndIsResetAfterTwoSeconds()
	{
		Stadium stadium = new Stadium("Level 2");
		GameObject group = GameObject.Find("___GoalKeeper_Grp");
		stadium.Kick(0.5f,0.5f,new Vector3(1.2f,0.3f,-1));
		Assert.Equal("Right_Down",LastTrigger(stadium.GoalKeeper));
		Engine.RunFrame(2.5f);
		stadium.Kick(0.5f,0.5f,new Vector3(0.2f,1f,-1));
		Assert.Equal("Up",LastTrigger(stadium.GoalKeeper));
		Assert.Equal(0.2f,group.transform.position.x);

		Engine.RunFrame(1.5f);
		Assert.Equal("Up",LastTrigger(stadium.GoalKeeper));
		Engine.RunFrame(1f);
		Assert.Equal("Idle",LastTrigger(stadium.GoalKeeper));
		Assert.Equal(0f,group.transform.position.x);
	}

	[Theory]
	[InlineData("Goal_Detector_In", "Goal", "Goal", 1, 0, 1000)]
	[InlineData("GoalKeeper_Body", "Fail", "Fail", 0, 1, 400)]
	[InlineData("Goal_Detector_Left", "Fail", "Fail", 0, 1, 1000)]
	public void GoalSaveAndMissAreCountedAndScrambled(string detector, string outcome, string sound, int goals, int fails, float force)
	{
		Stadium stadium = new Stadium("Level 1");
		stadium.Kick(0.5f,0.5f,new Vector3(-1.5f,1.4f,-1));
		GameObject ball = stadium.Ball;
		ball.SendMessage("OnTriggerEnter",GameObject.Find(detector).GetComponent<Collider>());
		Game_Level_Manager manager = Game_Level_Manager.Instance;
		Assert.Equal(outcome,ball.name);
		Assert.Equal(sound,manager.audio.played.Single().name);
		Assert.Equal(new[] { goals, fails },new[] { manager.NbrOfGoals, manager.NbrOfFails });
		Assert.Equal(new[] { goals, fails },new[] { Stadium.ReadBack(manager.__NOG), Stadium.ReadBack(manager.__NOF) });
		Assert.Equal(force,ball.rigidbody.force.z);

		Engine.RunFrame(Stadium.Frame);
		Assert.False(ball.GetComponent<ConstantForce>().enabled);
		Engine.RunFrame(1f);
		Assert.False(ball);
	}

	[Fact]
	public void KickedBallDestroysItselfAfterItsDelay()
	{
		Stadium stadium = new Stadium("Level 1");
		GameObject ball = stadium.NewBall(new Vector3(0,0.11f,-11));
		float delay = ball.GetComponent<Destroy_Object>().DestroyTime;
		Engine.RunFrame(delay*2);
		Assert.True(ball);

		ball.SendMessage("OnMouseEnter");
		stadium.Player.SendMessage("KickBall");
		Engine.RunFrame(Stadium.Frame);
		Engine.RunFrame(delay/2);
		Assert.True(ball);
		Engine.RunFrame(delay);
		Assert.False(ball);
	}

	[Theory]
	[InlineData("Level 1", -18.87f)]
	[InlineData("Level 2", -22.83f)]
	[InlineData("Level 3", -26.8f)]
	public void ResetPlayerPlacesThePlayerForTheLevel(string level, float z)
	{
		Stadium stadium = new Stadium(level);
		stadium.Player.SendMessage("ResetPlayer");
		Assert.Equal("Idle",LastTrigger(stadium.Player));
		Assert.Equal(new Vector3(0f,0.05f,z),stadium.Player.transform.position);
	}

	[Fact]
	public void CoreManagerTakesItsKeysAndTheHolderStoresItsValuesScrambled()
	{
		new Stadium("Level 1");
		MAC_Core_Manager core = MAC_Core_Manager.Instance;
		Assert.InRange(core.MAC.M,61,96);
		Assert.InRange(core.MAC.A,13,60);
		Assert.InRange(core.MAC.C,13,28);
		MAC_Vars_Holder holder = MAC_Vars_Holder.Instance;
		Assert.NotEqual("2000",holder.__d_l);
		Assert.Equal(0,Stadium.ReadBack(holder.__s));
		Assert.Equal(0f,core.VarsWave(holder.__d,4,core.MAC.M,core.MAC.A,core.MAC.C));
		Assert.Equal(0f,core.VarsWave(holder.__t,4,core.MAC.M,core.MAC.A,core.MAC.C));
		Assert.Equal(2000,Stadium.ReadBack(holder.__d_l));
	}

	[Fact]
	public void VarsWaveScramblesAndGivesBackIntFloatAndString()
	{
		new Stadium("Level 1");
		MAC_Core_Manager core = MAC_Core_Manager.Instance;
		object[] values = { 1234, 12.5f, "Penalty" };
		for(int i=0;i<values.Length;i++)
		{
			string scrambled = (string)core.VarsWave(values[i],2*i+1,core.MAC.M,core.MAC.A,core.MAC.C);
			Assert.NotEqual(values[i].ToString(),scrambled);
			Assert.Equal(values[i],core.VarsWave(scrambled,2*i+2,core.MAC.M,core.MAC.A,core.MAC.C));
		}
	}

	[Fact]
	public void ScoreCodeDecodesToItsDigits()
	{
		new Stadium("Level 1");
		MAC_Core_Manager core = MAC_Core_Manager.Instance;
		string code = core.IntWaveA("MAC305");
		Assert.DoesNotContain("305",code);
		Assert.Equal("305",core.IntWaveB(code));
		Assert.Equal(string.Empty,core.FatalExceptionCode);
	}

	[Fact]
	public void ScoreCodeWithoutMacOrTamperedIsRefused()
	{
		new Stadium("Level 1");
		MAC_Core_Manager core = MAC_Core_Manager.Instance;
		Assert.Null(core.IntWaveA("305"));
		Assert.Equal("Invalide Value ==> Code 003",core.FatalExceptionCode);
		string code = core.IntWaveA("MAC3");
		core.IntWaveB(code.Substring(0,1)+"9"+code.Substring(2));
		Assert.Equal("Invalide Value ==> Code 004",core.FatalExceptionCode);
	}

	[Fact]
	public void WebPageSetsTheStageSize()
	{
		Stadium stadium = new Stadium("Level 1");
		stadium.Managers.SendMessage("GetWidthWebplayer","1024");
		stadium.Managers.SendMessage("GetHeightWebplayer","768");
		Assert.Equal(1024,MAC_Vars_Holder.Instance.StartStageWidth);
		Assert.Equal(768,MAC_Vars_Holder.Instance.StartStageHeight);
	}
}
