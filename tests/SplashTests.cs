/*
 * Runs both splash scenes on simulated time and checks each camera's background fade, and that the
 * first hands over to UILoading after about 4 s and the second to UIMain after 4.5 s.
 */
using UnityEngine;
using Xunit;

public class SplashTests : GameTest
{
	[Fact]
	public void SplashScreensFadeAndHandOverToTheMainMenu()
	{
		Load("UILoading0");
		Camera camera = At("Main Camera").GetComponent<Camera>();
		Engine.Run(3.5f);
		Assert.InRange(camera.backgroundColor.b, 0.45f, 0.6f);
		Engine.Run(0.6f);
		Assert.Equal("UILoading", Application.loadedLevelName);
		Assert.Contains("Umeng: start Google Play", Log);

		// The camera is looked up again because the new scene brings its own.
		camera = At("Main Camera").GetComponent<Camera>();
		Engine.Run(3.2f);
		Assert.InRange(camera.backgroundColor.b, 0.99f, 1.01f);
		Engine.Run(1.3f);
		Assert.Equal("UIMain", Application.loadedLevelName);
	}
}
