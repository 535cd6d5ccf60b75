/*
 * Feeds Host.Run a command script. Play moves to vehicle selection, a second Play finds no button,
 * a load without a Vehicle pref fails, and the run still goes on to finish a level.
 */
using System.IO;
using Xunit;

public class HostTests : Fresh
{
	[Fact]
	public void CommandsPressButtonsAndTheHostGoesOnAfterErrors()
	{
		Host.Load("Main Menu");
		var output = new StringWriter();
		Host.Run(new StringReader("Play\nPlay\nload Level1\nframes 1\npref Vehicle 1\nload Level1\nset endPosition true\nframes 1\n"), output);
		var lines = output.ToString();
		Assert.Contains("scene = Vehicle Selection", lines);
		Assert.Contains("no button Play in this scene", lines);
		Assert.Contains("error: NullReferenceException", lines);
		Assert.Contains("pref GameOver = LevelComplete", lines);
		Assert.Contains("scene = Game Over", lines);
	}
}
