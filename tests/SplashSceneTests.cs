using System;
using System.IO;
using UnityEngine;
using Xunit;

// The splash scene: Awake, Start and the StartApp coroutine of
// SplashSceneManager, whose location lookup hands over to GpsListner, which sends the version check
// that ValidateVersionListner then reads.
public class SplashSceneTests
{
	[Fact]
	public void SplashWakesStartsRunsItsCoroutineToTheEndAndSendsTheVersionCheck()
	{
		StringWriter output = new StringWriter();
		TextWriter old = Console.Out;
		Console.SetOut(output);
		try
		{
			using (Game game = new Game())
			{
				UserProperty.SignUpBonusText = null;
				game.Start();
				SplashSceneManager splash = Player.Find<SplashSceneManager>();
				Assert.False(splash._RingitProLogo.activeSelf);
				Assert.True(AudioListener.pause);
				splash._BgSprite.SetActive(false);

				string said = game.Do("call SplashSceneManager.OnAnimCompleted");
				Assert.Same(splash, ViewController.pInstance.GarsaVikSceneManager);
				Assert.True(Frames.Until(() => splash._BgSprite.activeSelf && UserProperty.SignUpBonusText != null));

				Assert.Contains("POST /telnera-auth/app/version -> 200", said + output);
				Assert.Equal("Sign up today and get 25,000 free chips!", UserProperty.SignUpBonusText);
			}
		}
		finally
		{
			Console.SetOut(old);
		}
	}
}
