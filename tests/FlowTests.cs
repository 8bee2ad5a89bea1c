using UnityEngine;
using Xunit;

public class FlowTests
{
	[Fact]
	public void J1_IntroLoadsMainAfterTheMovieOrAtOnceOnATouch()
	{
		Play.Load("Intro");
		Play.Seconds(0.9f);
		Assert.Equal("Intro", EngineHost.SceneName);
		Play.Seconds(0.2f);
		Assert.Equal("main", EngineHost.SceneName);

		Play.Load("Intro");
		EngineHost.SetTouches(new Touch { phase = TouchPhase.Began });
		Play.Seconds(0.06f);
		Assert.Equal("main", EngineHost.SceneName);
	}
}
