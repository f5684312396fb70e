/*
 * Each test starts a scene with a simulated player and advances its clock with Wait. It then
 * checks what was drawn, which scene is loaded, or whether the run quit. Drawn finds draw calls by
 * kind and by texture or label name, and the assertions read the first match's alpha, angle or
 * rect.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The end screen, the quit scene, screen scaling and fades.
/// </summary>
public class ScreenTests : SceneTest
{
	[Fact]
	public void FadeOutLowersTheOverlayAndPingPongFadesInAgain()
	{
		Start("end", 0.5f);
		// After 0.5 s, a value of 0.75 fits an alpha that falls 0.5 per second from 1 and reaches
		// 0 by 2 s; the ping-pong then raises it again.
		Assert.Equal(0.75f, Drawn("DrawTexture", "fade")[0].alpha, 2);
		player.Wait(2f);
		Assert.Equal(0f, Drawn("DrawTexture", "fade")[0].alpha);
		player.Wait(1f);
		Assert.InRange(Drawn("DrawTexture", "fade")[0].alpha, 0.2f, 0.3f);
	}

	[Fact]
	public void FadeInLoadsTheNextLevelOnlyAtFullAlpha()
	{
		Start("register");
		FadeInFadeOut fade = Get<FadeInFadeOut>("Cadastro");
		fade.FadeOut("x");
		player.Wait(2.5f);
		Assert.Equal(0f, Drawn("DrawTexture", "fade")[0].alpha);
		fade.FadeIn();
		// The old scene is still loaded at 1.9 s and the next one at 2.1 s, so the load waits for
		// the fade in to reach full alpha.
		player.Wait(1.9f);
		Assert.Equal("register", player.scene);
		player.Wait(0.2f);
		Assert.Equal("1.Intro_midnight", player.scene);
	}

	[Fact]
	public void EndScreenDrawsTheResultAndItsButtonsLoadTheirLevels()
	{
		Start("end");
		Assert.Single(Drawn("DrawTexture", "fundo_vitoria"));
		Assert.Equal(15f, Drawn("Label", "Nivel 1 - Midnight")[0].angle);
		Assert.Single(Drawn("DrawTexture", "rank_b"));
		Get<LevelEndScreen>("Resultado").wl = 1;
		// A short wait lets a frame redraw with the defeat background.
		player.Wait(0.02f);
		Assert.Single(Drawn("DrawTexture", "fundo_derrota"));
		Press("Button", "botao_repetir");
		Assert.Equal("level", player.scene);
	}

	[Fact]
	public void QuitEndsTheRunThreeSecondsAfterItStarts()
	{
		Start("exit", 2.9f);
		Assert.False(player.quit);
		player.Wait(0.2f);
		Assert.True(player.quit);
	}

	[Fact]
	public void ScaleScreenMapsTheDesignSizeToTheScreen()
	{
		Start("end");
		ScaleScreen ssc = Get<ScaleScreen>("Main Camera");
		Assert.Equal(1.25f, ssc.redimensionPercentX);
		Assert.Equal(1.25f, ssc.redimensionPercentY);
		Rect rank = Drawn("DrawTexture", "rank_b")[0].rect;
		// 142.5 and 320 are 114 and 256 scaled by 1.25.
		Assert.Equal(142.5f, rank.x, 3);
		Assert.Equal(320f, rank.width, 3);
	}

	[Fact]
	public void ScaleRoundsToTwoDecimalsValidatesOnlyTheDesignSizeAndPlaysSounds()
	{
		player = new Player("end");
		UnityEngine.Screen.width = 601;
		UnityEngine.Screen.height = 1003;
		// The screen size is set before loading, so the scale is computed from 601 by 1003.
		Scenes.Load("end");
		ScaleScreen ssc = Get<ScaleScreen>("Main Camera");
		Assert.Equal(1.25f, ssc.redimensionPercentX);
		Assert.Equal(1.25f, ssc.redimensionPercentY);
		Assert.Equal(6.01f, ssc.percentX);
		Assert.Equal(0.6f, Camera.main.aspect);
		Assert.False(ssc.ValidateScreenSize());
		UnityEngine.Screen.width = 480;
		Assert.False(ssc.ValidateScreenSize());
		UnityEngine.Screen.height = 800;
		Assert.True(ssc.ValidateScreenSize());
		ssc.PlaySound(0);
		Assert.Equal(1, Count("AudioSource.Play: Som"));
	}
}
