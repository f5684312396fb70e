using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The circuit puzzle: Start (turned right) - Estrada (standing) - Fim, Morte below Start.
/// </summary>
public class LevelTests : SceneTest
{
	[Fact]
	public void ClickTurnsPieceClockwiseAndRechecksTheCircuit()
	{
		Start("level");
		ClickOn("Estrada");
		Assert.Equal(180f, Turn("Estrada"), 2);
		Assert.NotNull(Obj("Efeito(Clone)"));
		player.Wait(0.1f);
		Assert.True(Power("Estrada"));
	}

	[Fact]
	public void PowerSpreadsPieceByPieceWithScrollingParticles()
	{
		Start("level");
		ClickOn("Estrada");
		Assert.True(Power("Estrada"));
		Assert.False(Power("Fim"));
		player.Wait(0.02f);
		Assert.True(Power("Fim"));
		GameObject[] sparks = Host.Objects().Where(g => g.name == "Particula(Clone)").ToArray();
		Assert.Equal(new[] { 0.6f, 1.8f }, sparks.Select(g => (float)System.Math.Round(g.transform.position.x, 3)));
		float offset = sparks[0].GetComponent<Renderer>().material.mainTextureOffset.x;
		player.Wait(0.1f);
		Assert.Equal(offset + 0.25f, sparks[0].GetComponent<Renderer>().material.mainTextureOffset.x, 3);
	}

	[Fact]
	public void ConnectorEventsAddTheirRespondersAndSendTheirMessage()
	{
		Start("level");
		Assert.NotNull(Get<EventWin>("Fim"));
		Assert.NotNull(Get<EventDeath>("Morte"));
		Assert.NotNull(Get<EventFirewall>("Firewall"));
		Assert.NotNull(Get<EventFunctions>("Intersecao"));
		ClickOn("Intersecao");
		Assert.Equal(1, Count("OPA! Fiz merda"));
	}

	[Fact]
	public void TurnedFirewallAnimatesThenTurnsBackTwoSecondsLater()
	{
		Start("level");
		ClickOn("Firewall");
		player.Wait(1f);
		Transform flame = Obj("Chamas").transform;
		Assert.Equal(270f, Turn("Firewall"), 2);
		Assert.NotEqual(1f, flame.localScale.x);
		player.Wait(1.1f);
		Assert.Equal(0f, Turn("Firewall"), 2);
		Assert.Equal(1f, flame.localScale.x);
		Assert.Equal(1, Count("Firewall block"));
		player.Wait(1f);
		ClickOn("Firewall");
		Assert.Equal(270f, Turn("Firewall"), 2);

		// Turned back to a first rotation of 90 degrees, the next tap goes on clockwise from it.
		player = new Player("level");
		Obj("Firewall").transform.rotation = Quaternion.Euler(0f, 0f, -90f);
		Scenes.Set(Get<ConnectorController>("Firewall"), "objRotationValue", new Vector3(0f, 0f, 90f));
		player.Wait(0.1f);
		ClickOn("Firewall");
		player.Wait(2.2f);
		Assert.Equal(270f, Turn("Firewall"), 2);
		ClickOn("Firewall");
		Assert.Equal(180f, Turn("Firewall"), 2);
	}

	[Fact]
	public void PowerIntoDeathPieceLosesThenSendsTheExtraMessage()
	{
		Start("level");
		ClickOn("Start");
		player.Wait(0.1f);
		Assert.True(Power("Morte"));
		Assert.True(Get<GameController>("GameController").IsOver());
		Assert.Equal(1, Count("Jogo terminado.  GameOver"));
		ClickOn("Estrada");
		Assert.Equal(270f, Turn("Estrada"), 2);
		player.Wait(0.8f);
		Assert.Equal(1.2f, Camera.main.transform.position.x, 3);
		player.Wait(0.4f);
		Assert.True(Camera.main.transform.position.x > 1.3f);
	}

	[Fact]
	public void PowerIntoEndPieceWinsAndFadesToTheEndScreen()
	{
		Start("level");
		ClickOn("Estrada");
		player.Wait(0.1f);
		Assert.Equal(1, Count("Jogo Terminado iniciando processo de troca de faze"));
		Assert.True(Get<InputManager>("GameController").BEventTrigger);
		player.Wait(1f);
		Assert.InRange(Drawn("DrawTexture", "fade")[0].alpha, 0.4f, 0.7f);
		Assert.Equal("level", player.scene);
		player.Wait(1.1f);
		Assert.Equal("end", player.scene);
	}

	[Fact]
	public void PauseBlocksClicksAndUnPauseFreesThem()
	{
		Start("level");
		player.Click(300, 950, 1);
		ClickOn("Estrada");
		Assert.Equal(270f, Turn("Estrada"), 2);
		player.Wait(3f);
		ClickOn("Estrada");
		Assert.Equal(180f, Turn("Estrada"), 2);
	}

	[Fact]
	public void TimerCountsDownAndTimeOutEndsTheGame()
	{
		Start("level", 0.5f);
		Assert.StartsWith("00:44:", Drawn("Label")[0].text);
		player.Wait(45f);
		Assert.True(Get<GameController>("GameController").IsOver());
		Assert.Equal("00:00:00", Drawn("Label")[0].text);
	}

	[Fact]
	public void TimerBorrowsSecondsEndsOnlyBelowZeroAndZeroRemovesIt()
	{
		player = new Player("level");
		TimerScript timer = Get<TimerScript>("GameController");
		Scenes.Set(timer, "seg", 1);
		player.Wait(0.02f);
		Assert.StartsWith("00:00:9", Drawn("Label")[0].text);
		player.Wait(0.88f);
		Assert.False(timer.timeOver);
		player.Wait(0.2f);
		Assert.True(timer.timeOver);

		player = new Player("level");
		Scenes.Set(Get<TimerScript>("GameController"), "seg", 0);
		player.Wait(0.04f);
		Assert.Null(Get<TimerScript>("GameController"));
	}

	[Fact]
	public void DragOverFiftyPixelsPansTheCameraAgainstItWithinItsLimits()
	{
		Start("level");
		player.Drag(100, 900, 140, 900);
		Assert.Equal(1.2f, Camera.main.transform.position.x, 3);
		player.Drag(100, 900, 200, 900);
		Assert.Equal(0.4f, Camera.main.transform.position.x, 3);
		player.Drag(100, 900, 400, 900);
		Assert.Equal(0f, Camera.main.transform.position.x, 3);
	}

	[Fact]
	public void DragMovesTheMovimentTouchObjectBySpeedUntilGameOver()
	{
		Start("level");
		Transform panel = Obj("Painel").transform;
		Vector3 from = panel.position;
		player.Drag(100, 900, 300, 700);
		Assert.Equal(2f, panel.position.x - from.x, 3);
		Assert.Equal(2f, panel.position.y - from.y, 3);
		Get<GameController>("GameController").GameOver();
		from = panel.position;
		player.Drag(100, 900, 300, 700);
		Assert.Equal(from, panel.position);
	}

	[Fact]
	public void DebugRaysAreGreenToAWayYellowToAWallRedToNothing()
	{
		Start("level");
		System.Func<Color, Vector3, Vector3, bool> line = (c, a, b) => Host.drawn.Any(d => d.color.Equals(c)
			&& Vector3.Distance(d.from, a) < 1e-4f && Vector3.Distance(d.to, b) < 1e-4f);
		Assert.True(line(Color.green, new Vector3(0f, 1.2f, 0f), new Vector3(1.2f, 1.2f, 0f)));
		Assert.True(line(Color.yellow, new Vector3(0f, 0f, 0f), new Vector3(-0.45f, 0f, 0f)));
		Assert.True(line(Color.red, new Vector3(1.2f, 1.2f, 0f), new Vector3(1.2f, 3.2f, 0f)));
	}

	[Fact]
	public void KeyRLoadsTheIntro()
	{
		Start("level");
		player.Key("r");
		Assert.Equal("1.Intro_midnight", player.scene);
	}

	[Fact]
	public void OnlyRoadCurveIntersectionAndStartTurnAndTheTurnWraps()
	{
		Start("level");
		foreach (string piece in new[] { "Cruz", "Fim", "Morte", "Bloqueio" }) {
			float before = Turn(piece);
			ClickOn(piece);
			Assert.Equal(before, Turn(piece));
		}
		foreach (float turn in new[] { 270f, 180f, 90f, 0f }) {
			ClickOn("Intersecao");
			Assert.Equal(turn, Turn("Intersecao"), 2);
		}
		ClickOn("Start");
		Assert.True(Power("Start"));
	}

	[Fact]
	public void ResetAllKeepsOnlyStartsPoweredAndRemovesParticles()
	{
		Start("level");
		ClickOn("Estrada");
		player.Wait(0.1f);
		GameObject[] sparks = Host.Objects().Where(g => g.name == "Particula(Clone)").ToArray();
		Assert.Equal(2, sparks.Length);
		Get<EnergySistem>("EnergyCenter").ResetAll();
		Assert.True(Power("Start"));
		Assert.False(Power("Estrada") || Power("Fim"));
		player.Wait(0.02f);
		Assert.All(sparks, g => Assert.True(g == null));
	}

	[Fact]
	public void PowerLatchSendsOnceAndRotationAtMostOnceASecond()
	{
		Start("level");
		ClickOn("Intersecao");
		ClickOn("Intersecao");
		Assert.Equal(1, Count("OPA! Fiz merda"));
		player.Wait(1f);
		ClickOn("Intersecao");
		Assert.Equal(2, Count("OPA! Fiz merda"));
		ClickOn("Estrada");
		player.Wait(1f);
		Assert.Equal(1, Count("Chamada da funçao 1"));
	}

	[Fact]
	public void GameOverAndWinHappenOnceAndExcludeEachOther()
	{
		Start("level");
		GameController controller = Get<GameController>("GameController");
		controller.Win(null);
		controller.GameOver();
		controller.Win(null);
		Assert.True(controller.IsOver());
		Assert.Equal(1, Count("Jogo Terminado iniciando"));
		Assert.Equal(0, Count("GameOver"));
	}

	[Fact]
	public void TriggerSendsZeroDelayActionInItsFrameAndEachActionOnce()
	{
		Start("level");
		InputManager input = Get<InputManager>("GameController");
		Host.Frame(new Vector2(300f, 50f), 2, null);
		Assert.True(input.BEventTrigger);
		player.Wait(3.1f);
		Assert.False(input.BEventTrigger);
		player.Click(300, 950, 1);
		Assert.False(input.BEventTrigger);
		player.Wait(7f);
		Assert.False(Get<GenerecInputsTriggers>("GameController").enabled);
	}
}
