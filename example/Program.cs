// The Goal's start: the host plays three shots at the level named on the command line ("Level 1" when none is).
using System;
using UnityEngine;

// All arguments are joined with spaces, so a level name such as Level 2 can be passed unquoted as
// two words.
string level = args.Length > 0 ? string.Join(" ",args) : "Level 1";
Stadium stadium = new Stadium(level);
Console.WriteLine(level);
Console.WriteLine("Shot 1: "+stadium.Shoot(-0.5f,0.3f,new Vector3(1.2f,0.3f,-1),"Goal_Detector_In"));
Console.WriteLine("Shot 2: "+stadium.Shoot(0.4f,-0.2f,new Vector3(0.1f,1f,-1),"GoalKeeper_Body"));
Console.WriteLine("Shot 3: "+stadium.Shoot(0.2f,0.1f,new Vector3(-1.5f,1.4f,-1),"Goal_Detector_Left"));

// Both Instance fields were set in Awake while the Stadium constructor added its components.
Game_Level_Manager manager = Game_Level_Manager.Instance;
MAC_Core_Manager core = MAC_Core_Manager.Instance;
// ReadBack runs VarsWave with mode 2 on the strings that Awake made with mode 1, so each can be
// set beside its plain counter.
Console.WriteLine("Goals "+manager.NbrOfGoals+" (__NOG reads "+Stadium.ReadBack(manager.__NOG)+"), fails "+manager.NbrOfFails+" (__NOF reads "+Stadium.ReadBack(manager.__NOF)+")");
string code = core.IntWaveA("MAC"+manager.NbrOfGoals);
Console.WriteLine("Score code "+code+" decodes to "+core.IntWaveB(code));
stadium.Managers.SendMessage("GetWidthWebplayer","1024");
stadium.Managers.SendMessage("GetHeightWebplayer","768");
Console.WriteLine("Stage "+MAC_Vars_Holder.Instance.StartStageWidth+" x "+MAC_Vars_Holder.Instance.StartStageHeight);

// The server is started before the coroutines because it sets THE_GOAL_WEB_HOST; each
// StartCoroutine runs its routine to the end at once, so stopping the server right after is soon
// enough.
GameServer server = Stadium.StartScoreServer();
core.StartCoroutine(core.UpdateScoreWebService(code));
core.StartCoroutine(core.GotchaWebService());
core.StartCoroutine(core.GetRankedUsersWebService());
server.Stop();
