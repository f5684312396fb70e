using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The intro: a dialogue of four nodes (0, then the question 1 whose answers lead to 2 and 3; 2
/// ends with -1, 3 with -2), and the motions that a first input starts.
/// </summary>
public class IntroTests : SceneTest
{
	static string Said() { return Drawn("Label")[1].text; }

	void Next(float seconds = 0.1f)
	{
		player.Click(300, 300);
		player.Wait(seconds);
	}

	[Fact]
	public void DialogueTypesLettersAnswersLeadToNodesAndMinusOneFadesOut()
	{
		Start("1.Intro_midnight", 0.3f);
		Assert.InRange(Said().Length, 2, 10);
		Next();
		Assert.Equal("Acorda! Temos trabalho.", Said());
		Next(1.5f);
		Assert.Equal(1, Count("OPA! Fiz merda"));
		Assert.Equal("Vai entrar no sistema?", Said());
		Press("Button", "[Sim]");
		player.Wait(1f);
		Assert.Equal("Entao vamos!", Said());
		Next(1.9f);
		Assert.Equal("1.Intro_midnight", player.scene);
		player.Wait(0.3f);
		Assert.Equal("level", player.scene);
	}

	[Fact]
	public void MinusOneBlocksFurtherStepsAndMinusTwoRemovesTheDialogueAfterItsCallback()
	{
		Start("1.Intro_midnight");
		Next();
		Next(1.5f);
		Press("Button", "[Nao]");
		player.Wait(1f);
		Assert.Equal("Fica para depois.", Said());
		Next();
		Assert.Null(Obj("Dialogo"));
		Assert.Equal(2, Count("OPA! Fiz merda"));

		Start("1.Intro_midnight");
		Next();
		Next(1.5f);
		Press("Button", "[Sim]");
		player.Wait(1f);
		Next(0.5f);
		float alpha = Drawn("DrawTexture", "fade")[0].alpha;
		Next(0.02f);
		Assert.True(Drawn("DrawTexture", "fade")[0].alpha > alpha);
	}

	[Fact]
	public void FirstInputFiresTheTriggerWhichTurnsOffAfterTenSeconds()
	{
		Start("1.Intro_midnight", 1f);
		Vector3 sign = Obj("Placa").transform.position;
		Assert.Equal(5f, sign.y);
		player.Key("x");
		player.Wait(0.02f);
		Assert.True(Obj("Placa").transform.position.y < 5f);
		Assert.True(Get<GenerecInputsTriggers>("Gatilho").enabled);
		player.Wait(10f);
		Assert.False(Get<GenerecInputsTriggers>("Gatilho").enabled);
	}

	[Fact]
	public void SpinTurnsEachStepAndBackgroundSwingsBetweenXAndMinusX()
	{
		Start("1.Intro_midnight", 0.2f);
		Assert.Equal(20f, Obj("Engrenagem").transform.eulerAngles.z, 2);
		Transform back = Obj("Fundo").transform;
		float low = 3f, high = -3f;
		for (int i = 0; i < 700; i++) {
			player.Wait(0.02f);
			low = System.Math.Min(low, back.position.x);
			high = System.Math.Max(high, back.position.x);
		}
		Assert.Equal(-3f, low, 1);
		Assert.Equal(3f, high, 1);
	}

	[Fact]
	public void TweenGoesInThenPingPongsGoIn2StopsAndGoOutHides()
	{
		Start("1.Intro_midnight");
		Transform sign = Obj("Placa").transform, arrow = Obj("Seta").transform;
		player.Key("x");
		player.Wait(2f);
		Assert.Equal(2f, sign.position.y, 3);
		Assert.Equal(-1f, arrow.position.x, 3);
		float x = sign.position.x;
		player.Wait(0.5f);
		Assert.NotEqual(x, sign.position.x);
		Assert.InRange(sign.position.x, -1f, 1f);
		Assert.Equal(-1f, arrow.position.x, 3);
		player.Wait(6.5f);
		Assert.False(sign.gameObject.activeSelf);
	}

	[Fact]
	public void AddChildPlacesItsChildInFrontOfTheCameraLater()
	{
		Start("1.Intro_midnight");
		player.Key("x");
		player.Wait(1.4f);
		Assert.Null(Obj("Estrela(Clone)"));
		player.Wait(0.2f);
		Transform star = Obj("Estrela(Clone)").transform;
		Assert.True(star.parent == Camera.main.transform);
		Assert.Equal(-5.5f, star.position.z, 3);
	}
}
