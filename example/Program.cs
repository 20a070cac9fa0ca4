// The start: plays the engine's part for the tap game, or with "quiz" for the quiz. It builds each
// scene that the code loads, runs frames, feeds a player's input and the engine's own events, and
// prints what the player sees.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.StandIn;

static class Program
{
	const float dt = 1f / 30;

	static int Main(string[] args)
	{
		Host.Reset();
		Host.log = TextWriter.Null;
		Host.sceneBuilder = level => { Console.WriteLine("Level loaded: " + level); Scenes.Build(level); };
		int result = 0;
		if (args.Length > 0 && args[0] == "quiz") result = QuizScenes.Play(dt);
		else PlayRound();
		foreach (Exception e in Host.exceptions) Console.WriteLine("Script error: " + e);
		return Host.exceptions.Count == 0 ? result : 1;
	}

	/// <summary>Clicks level 1, taps flying monkeys for a while, then lets jumps reach the bananas
	/// until the last is gone, and goes back to the menu.</summary>
	static void PlayRound()
	{
		Host.LoadLevel("levelSelectionScene");
		Host.Frame(dt);
		Host.Click(Scenes.levelSelection.levBtn1);
		Host.Frame(dt);
		Round round = Scenes.round;
		string score = null, hint = null;
		for (float t = 0; t < 900 && !Scoremanager.isGameEndedProcessingDone; t += dt)
		{
			RoundPhysics.Step(dt);
			if (t < 20) TapAFlyingMonkey();
			Host.Frame(dt);
			if (round.startUpHint.text != hint) Console.WriteLine("Hint: " + (hint = round.startUpHint.text));
			if (round.score.scoreTxt.text != score) Console.WriteLine("Score: " + (score = round.score.scoreTxt.text));
		}
		if (Scenes.OnScreen(round.panels.gameOverPanel))
			Console.WriteLine("Game over panel: score " + round.score.scoreTxtOnGameOverPanel.text + ", best " +
				round.score.highestScoreTxtOnGameOverPanel.text + ", " + round.score.levelUnlockNotifierTxt.text);
		if (Scenes.OnScreen(round.panels.loserPanel))
			Console.WriteLine("Loser panel: score " + round.score.scoreTxt4losers.text + ", best " +
				round.score.highestScoreTxtOnGameOverPanel.text + ", " + round.score.levelUnlockNotifierTxt4losers.text);
		Host.Click(Scenes.round.menuBtn);
		Host.Frame(dt);
		Host.Frame(dt);
		Console.WriteLine("Menu: best score " + Scenes.menu.scoreText.text);
	}

	static void TapAFlyingMonkey()
	{
		foreach (Player monkey in RoundPhysics.Monkeys().Where(m => m.isFlying && !m.isMonekeyCaught))
		{
			Vector3 point = Camera.main.WorldToScreenPoint(monkey.transform.position);
			if (Physics.Raycast(Camera.main.ScreenPointToRay(point), out RaycastHit hit) && hit.transform == monkey.transform)
			{
				Host.Tap(point);
				return;
			}
		}
	}
}

/// <summary>What the engine's physics and animation would do in a round, which the stand-in leaves
/// to its host: a jump's animation event, the flight, and the collisions with bananas and the land.</summary>
static class RoundPhysics
{
	const float ground = -2.2666f, gravity = -9.81f;

	public static Player[] Monkeys() => Host.SceneObjects().Select(g => g.GetComponent<Player>()).Where(p => p).ToArray();

	public static void Step(float dt)
	{
		dt *= Time.timeScale;
		GameObject land = Scenes.round.land;
		foreach (Player monkey in Monkeys())
		{
			if (!monkey.animator) continue;
			if (!monkey.isFlying && monkey.animator.GetInteger("AnimState") == 2) monkey.SendMessage("startFlying");
			if (!monkey.isFlying || monkey.isMonekeyCaught || monkey.isMonekeyGotBanana) continue;
			Rigidbody body = monkey.GetComponent<Rigidbody>();
			monkey.transform.position += body.velocity * dt;
			body.velocity += new Vector3(0, gravity * dt, 0);
			banana reached = Host.SceneObjects().Select(g => g.GetComponent<banana>()).FirstOrDefault(b => b && Touching(monkey, b));
			if (reached) Host.Collide(monkey.gameObject, reached.gameObject);
			else if (monkey.transform.position.y <= ground && body.velocity.y < 0)
			{
				monkey.transform.position = new Vector3(monkey.transform.position.x, ground, 0);
				body.velocity = Vector3.zero;
				Host.Collide(monkey.gameObject, land);
			}
		}
	}

	static bool Touching(Component a, Component b)
	{
		BoxCollider boxA = a.GetComponent<BoxCollider>(), boxB = b.GetComponent<BoxCollider>();
		Vector3 d = a.transform.position - b.transform.position;
		return boxA && boxB && boxA.enabled && boxB.enabled && Math.Abs(d.x) < (boxA.size.x + boxB.size.x) / 2 && Math.Abs(d.y) < (boxA.size.y + boxB.size.y) / 2;
	}
}
