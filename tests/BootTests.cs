/*
 * Checks the boot sequence: the first logo scene at start, the second after 1.3 seconds, and by
 * 3.2 seconds the title with its tap-to-play label and the English title image.
 */
using UnityEngine;
using Xunit;

public class BootTests
{
	[Fact]
	public void LogosThenTitleWithTapToPlay()
	{
		Play.Start();
		Assert.Contains("scene: UI SKP Logo", Player.Look());
		Player.Wait(1.3f);
		Assert.Contains("scene: UI Logo", Player.Look());
		Player.Wait(1.9f);
		string look = Player.Look();
		Assert.Contains("scene: UI Title", look);
		Assert.Contains("Tap To Play Label: Tap to play", look);
		Assert.True(Play.Shown("Title En"));
		Assert.False(Play.Shown("Title Ko"));
	}
}
