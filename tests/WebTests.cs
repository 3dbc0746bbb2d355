using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class WebTests
{
	static T Private<T>(string field)
	{
		return (T)typeof(MAC_Core_Manager).GetField(field,BindingFlags.Instance | BindingFlags.NonPublic).GetValue(MAC_Core_Manager.Instance);
	}

	[Fact]
	public void ScoreAndPingReachTheServer()
	{
		new Stadium("Level 1");
		GameServer server = Stadium.StartScoreServer();
		MAC_Core_Manager.Instance.StartCoroutine(MAC_Core_Manager.Instance.UpdateScoreWebService("4a1b"));
		MAC_Core_Manager.Instance.StartCoroutine(MAC_Core_Manager.Instance.GotchaWebService());
		server.Stop();
		Assert.Equal(new[] { "/servicemobile/updatescore.php score=4a1b", "/promo/servicemobile/ping_token.php score=" },server.lines);
	}

	[Fact]
	public void RankingGivesNamesScoresAndAnAvatarForEachPlayer()
	{
		new Stadium("Level 1");
		GameServer server = Stadium.StartScoreServer();
		MAC_Core_Manager.Instance.StartCoroutine(MAC_Core_Manager.Instance.GetRankedUsersWebService());
		server.Stop();
		Assert.Equal(new[] { "Alice", "Bob", "Carol" },Private<string[]>("RankedUserName"));
		Assert.Equal(new[] { "12", "9", "7" },Private<string[]>("RankedUserScore"));
		Assert.All(Private<UnityEngine.Object[]>("RankedUserFbAvatar"),avatar => Assert.NotEmpty(((Texture2D)avatar).bytes));
		Assert.Equal(new[] { "picture of 1001", "picture of 1002", "picture of 1003" },server.lines.GetRange(1,3));
	}

	[Fact]
	public void RankingWithNoServerEndsWithNoPlayers()
	{
		new Stadium("Level 1");
		Environment.SetEnvironmentVariable("THE_GOAL_WEB_HOST","http://127.0.0.1:"+GameServer.FreePort());
		MAC_Core_Manager.Instance.StartCoroutine(MAC_Core_Manager.Instance.GetRankedUsersWebService());
		Assert.Empty(Private<string[]>("RankedUserName"));
	}
}
