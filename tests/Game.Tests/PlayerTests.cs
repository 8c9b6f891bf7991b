using UnityEngine;
using Xunit;

public class PlayerTests
{
	[Fact]
	public void PlayerStartsStepsAndAnswersScreenAndQuit()
	{
		TestGame.Fresh();
		GamePlayer.Start();
		float before = Time.time;
		string shown = TestGame.Play("wait 1", "screen");
		Assert.Contains("scene: " + Scenes.First, shown);
		Assert.True(Time.time - before >= 1f);
		Assert.False(GamePlayer.Execute("quit", System.IO.TextWriter.Null));
	}
}
