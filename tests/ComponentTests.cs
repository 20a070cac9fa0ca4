/*
 * Each test builds bare GameObjects carrying one or two of the game's scripts, then drives them
 * through Host with frames, taps, collisions and messages. It checks what the script should leave
 * behind: positions, velocities, static counters, UI text, destroyed objects or lines in the
 * captured log. GameTest gives every test a fresh scene, resets the scripts' shared statics and
 * captures the log. Tests that change further statics set them back first, because those values
 * outlive a single test.
 */
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

public class ComponentTests : GameTest
{
	/// <summary>
	/// The MainCamera tag lets Camera.main find this camera; the tests turn world positions into
	/// screen points for taps through it.
	/// </summary>
	static Camera Cam() => new GameObject("cam", typeof(Camera)) { tag = "MainCamera" }.GetComponent<Camera>();
	/// <summary>
	/// Allows 0.001 either way, so an expected 45 passes for any value from 44.999 to 45.001.
	/// </summary>
	static void Near(float expected, float actual) => Assert.InRange(actual, expected - 1e-3f, expected + 1e-3f);

	[Fact]
	public void AimAssistTurnsAndFiresOnlyWithinItsArcAndDestroysWhatItHits()
	{
		Camera cam = Cam();
		var aim = new GameObject("bow", typeof(AimAssist)).GetComponent<AimAssist>();
		aim.arrow = Host.Prefab(new GameObject("arrow", typeof(Rigidbody2D))).GetComponent<Rigidbody2D>();
		// Taps below are offsets in screen pixels from this point, so their direction from the bow
		// is known exactly.
		Vector3 at = cam.WorldToScreenPoint(aim.transform.position);

		// A tap 300 right and 300 up lies at 45 degrees, so the bow is expected to turn to 45
		// degrees and fire one arrow.
		Host.Tap(at + new Vector3(300, 300, 0));
		Host.Frame();
		Near(45, Mathf.Atan2(aim.transform.right.y, aim.transform.right.x) * Mathf.Rad2Deg);
		Rigidbody2D arrow = Host.SceneObjects().Single(g => g.name == "arrow(Clone)").GetComponent<Rigidbody2D>();
		// A speed of 20 along 45 degrees splits into 20 × 0.7071 ≈ 14.14 on each axis.
		Near(20 * 0.7071f, arrow.velocity.x);
		Near(20 * 0.7071f, arrow.velocity.y);

		// A tap up and to the left lies at 135 degrees, outside the arc: the bow is expected to
		// keep its 45 degrees and fire no second arrow.
		Host.Tap(at + new Vector3(-300, 300, 0));
		Host.Frame();
		Near(45, Mathf.Atan2(aim.transform.right.y, aim.transform.right.x) * Mathf.Rad2Deg);
		Assert.Single(Host.SceneObjects(), g => g.name == "arrow(Clone)");

		var rock = new GameObject("rock");
		// After a collision with the bow, the object it hit should be destroyed while the bow
		// stays. As in Unity, == null is true for a destroyed object and the object converts to
		// true while it still exists.
		Host.Collide(aim.gameObject, rock);
		Host.Frame();
		Assert.True(rock == null);
		Assert.True(aim);
	}

	[Fact]
	public void EnemyJumpLeapsTowardTheMiddleAndLastsFiveSecondsWhileThrowPushesOnce()
	{
		// Twenty jumpers sample the random launch many times, so every value must fall inside the
		// stated ranges.
		var jumpers = Enumerable.Range(0, 20).Select(i => new GameObject("enemy", typeof(Rigidbody), typeof(EnemyJump))).ToList();
		Rigidbody thrown = new GameObject("thrown", typeof(Rigidbody), typeof(throwScript)).GetComponent<Rigidbody>();
		Host.Frame();
		foreach (GameObject e in jumpers)
		{
			Vector3 p = e.transform.position, v = e.GetComponent<Rigidbody>().velocity;
			Assert.Equal(-6f, p.y);
			Assert.InRange(p.x, -10f, 10f);
			Assert.InRange(v.y, 500 * Time.fixedDeltaTime, 800 * Time.fixedDeltaTime);
			// Flipping the sign for enemies right of zero checks, on both sides, that the
			// horizontal push points toward x = 0.
			Assert.InRange(p.x < 0 ? v.x : -v.x, 50 * Time.fixedDeltaTime, 100 * Time.fixedDeltaTime);
		}
		// One second in, the thrown body is expected to have had a single push within these
		// ranges.
		Host.Run(1);
		Assert.InRange(thrown.velocity.x, 400 * Time.fixedDeltaTime, 599 * Time.fixedDeltaTime);
		Assert.InRange(thrown.velocity.y, 480 * Time.fixedDeltaTime, 599 * Time.fixedDeltaTime);

		// Alive at 4.8 seconds and gone by 5.1 seconds, which brackets the five-second lifetime.
		Host.Run(3.8f);
		Assert.All(jumpers, e => Assert.True(e));
		Host.Run(0.3f);
		Assert.All(jumpers, e => Assert.True(e == null));
	}

	[Fact]
	public void RayCastDetectorCatchesAClickedFlyingMonkeyOnly()
	{
		// Spawner counters are statics, so they are cleared before monkeys are made by hand.
		monkeySpawner.monkeyCount = monkeySpawner.monekyOnJumpingStageCount = 0;
		Camera cam = Cam();
		new GameObject("detector", typeof(rayCastDetector));
		// Makes a monkey with the angry tag on the x axis, with a collider and an Animator for the
		// catch to act on.
		Player Monkey(float x) => new GameObject("monkey", typeof(BoxCollider), typeof(Animator), typeof(Player))
			{ tag = "monkeyAngrey", transform = { position = new Vector3(x, 0, 0) } }.GetComponent<Player>();
		Player walker = Monkey(-3), flyer = Monkey(2);
		Host.Frame();
		flyer.isFlying = true;
		flyer.direction = 3;

		// The walker is tapped first; since it is not flying it must stay uncaught with its
		// collider on.
		Host.Tap(cam.WorldToScreenPoint(walker.transform.position));
		Host.Frame();
		Host.Tap(cam.WorldToScreenPoint(flyer.transform.position));
		Host.Frame();
		Assert.True(flyer.isMonekeyCaught);
		Assert.False(flyer.GetComponent<BoxCollider>().enabled);
		Assert.Equal(-1, flyer.animator.GetInteger("AnimState"));
		Assert.False(walker.isMonekeyCaught);
		Assert.True(walker.GetComponent<BoxCollider>().enabled);

		// After 5.1 seconds only the caught flyer has been destroyed.
		Host.Run(5.1f);
		Assert.True(flyer == null);
		Assert.True(walker);
	}

	[Fact]
	public void ExtraItemsGiveTheirTagsBonusToABallAndVanish()
	{
		// Score, ball count, bonus flags and level are statics, so they are cleared before the
		// bonuses are summed.
		Scoremanager.Score = Scoremanager.ballCount = 0;
		extraItems.shooot5ExtraBall = extraItems.shoootHeavyBall = false;
		savePoints.currentLevel = 0;
		var bananaPrefab = Host.Prefab(new GameObject("banana", typeof(banana))).GetComponent<banana>();
		var items = new[] { "scoreCoin200", "ballCoin10", "shooterIcon", "heavyBall", "extraBananaLife" }
			.Select(t => new GameObject(t, typeof(extraItems)) { tag = t }).ToList();
		items.ForEach(i => i.GetComponent<extraItems>().bananaPrefab = bananaPrefab);
		var ball = new GameObject("ball") { tag = "Ball" };
		Host.Frame();
		// A hit by an object not tagged Ball must leave the score unchanged.
		Host.Collide(items[0], new GameObject("stone"));
		Assert.Equal(0, Scoremanager.Score);

		// Together the five tagged items are expected to add 500 points and 11 balls, set both
		// shooting flags and spawn exactly one banana at the given x.
		items.ForEach(i => Host.Collide(i, ball));
		Assert.Equal(500, Scoremanager.Score);
		Assert.Equal(11, Scoremanager.ballCount);
		Assert.True(extraItems.shooot5ExtraBall && extraItems.shoootHeavyBall);
		Assert.Equal(-6.8075f, Host.SceneObjects().Single(g => g.name == "banana(Clone)").transform.position.x);
		// The items survive the next frame and are gone 0.2 seconds later.
		Host.Frame();
		Assert.All(items, i => Assert.True(i));
		Host.Run(0.2f);
		Assert.All(items, i => Assert.True(i == null));
	}

	[Fact]
	public void BallManagerCountsBallsAndScoreTextRisesWithItsLabel()
	{
		Camera cam = Cam();
		var counter = new GameObject("balls", typeof(Text), typeof(ballManager));
		var canvas = new GameObject("canvas") { tag = "canvasMain" };
		var effect = new GameObject("effect", typeof(scoreTextEffect)).GetComponent<scoreTextEffect>();
		effect.txtPreFab = Host.Prefab(new GameObject("label", typeof(Text)));
		Host.Frame();
		Assert.Equal("Ball : 20", counter.GetComponent<Text>().text);
		// The count starts at 20, so adding 3 and taking 5 should show 18 after a second.
		counter.GetComponent<ballManager>().AddBall(3);
		counter.GetComponent<ballManager>().MinusBall(5);

		Host.Run(1);
		Assert.Equal("Ball : 18", counter.GetComponent<Text>().text);
		// The score label is expected under the object tagged canvasMain, reading +100, placed at
		// the screen point of the effect, which has risen to about y = 4.
		Text label = canvas.GetComponentInChildren<Text>();
		Assert.Equal("+100", label.text);
		Assert.InRange(effect.transform.position.y, 3.9f, 4.1f);
		Assert.Equal(cam.WorldToScreenPoint(effect.transform.position), label.transform.position);
	}

	[Fact]
	public void SceneDressingScrollsSortsSlidesAndDestroysHandedParts()
	{
		// Made only so Camera.main exists for the scripts under test.
		Cam();
		var parallax = new GameObject("parallax", typeof(ParallaxScroll)).GetComponent<ParallaxScroll>();
		parallax.background = new GameObject("bg", typeof(Renderer)).GetComponent<Renderer>();
		parallax.foreground = new GameObject("fg", typeof(Renderer)).GetComponent<Renderer>();
		// With an offset of 10, one frame should move the background texture to 0.2 and the
		// foreground to 0.6.
		parallax.offset = 10;
		var particles = new GameObject("fx", typeof(ParticleSystem), typeof(Renderer), typeof(ParticleSortingLayerFIx)).GetComponent<Renderer>();
		var slide = new GameObject("slide", typeof(slideBtnScript)) { transform = { position = new Vector3(5, 0, 0) } }.GetComponent<slideBtnScript>();
		slide.contentPanelAnimator = new GameObject("panel", typeof(Animator)).GetComponent<Animator>();
		slide.contentPanelAnimator.enabled = false;
		var helper = new GameObject("helper", typeof(destroyHelper)).GetComponent<destroyHelper>();
		var target = new GameObject("target", typeof(banana), typeof(Animator), typeof(Player), typeof(Rigidbody2D));
		Host.Frame();

		Near(0.2f, parallax.background.material.mainTextureOffset.x);
		Near(0.6f, parallax.foreground.material.mainTextureOffset.x);
		Assert.Equal("Player", particles.sortingLayerName);
		Assert.Equal(-1, particles.sortingOrder);
		// One frame moves the slide button from (5, 0, 0) to (5, 129, 0).
		Assert.Equal(new Vector3(5, 129, 0), slide.transform.position);
		// The first toggle enables the disabled panel animator and hides the panel; the second
		// shows it again.
		slide.ToggleMenu();
		Assert.True(slide.contentPanelAnimator.enabled && slide.contentPanelAnimator.GetBool("isHidden"));
		slide.ToggleMenu();
		Assert.False(slide.contentPanelAnimator.GetBool("isHidden"));

		// SendMessage calls each destroy method by name with a component; each should remove just
		// that component and leave both objects alive.
		helper.SendMessage("destroyBanana", target.GetComponent<banana>());
		helper.SendMessage("destroyMonkey", target.GetComponent<Player>());
		helper.SendMessage("destroyArrow", target.GetComponent<Rigidbody2D>());
		Host.Frame();
		Assert.Null(target.GetComponent<banana>());
		Assert.Null(target.GetComponent<Player>());
		Assert.Null(target.GetComponent<Rigidbody2D>());
		Assert.True(target && helper);
		// After 5.1 seconds the helper component is destroyed while its GameObject stays.
		Host.Run(5.1f);
		Assert.True(helper == null);
		Assert.True(helper.gameObject);
	}

	[Fact]
	public void LoggersReportTouchesAnswersAndTheServersError()
	{
		var land = new GameObject("land", typeof(landScript));
		var ball = new GameObject("ball", typeof(BoxCollider), typeof(Collider2D));
		var prize = new GameObject("prize", typeof(prizeTestCode));
		var button = new GameObject("answer", typeof(Button), typeof(checkAnswer));
		new GameObject("text", typeof(Text)) { transform = { parent = button.transform } }.GetComponent<Text>().text = "Paris";
		Host.Frame();
		// DontRequireReceiver keeps a message without a handler from failing, and the log must
		// read the four lines in exactly this order.
		land.SendMessage("OnTriggerEnter", ball.GetComponent<BoxCollider>(), SendMessageOptions.DontRequireReceiver);
		prize.SendMessage("OnCollisionEnter2D", new Collision2D(ball), SendMessageOptions.DontRequireReceiver);
		prize.SendMessage("OnTriggerEnter2D", ball.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
		button.SendMessage("checkTheAnswer");
		// Empty entries are dropped and the rest trimmed, so line endings do not affect the
		// comparison.
		Assert.Equal(new[] { "OnTriggerEnter", "prizeTestCode OnCollisionEnter", "prizeTestCode OnTriggerEnter", "Paris" },
			log.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries));

		new GameObject("pusher", typeof(severDataPusher));
		// Polls for up to 500 frames, with a 10 ms sleep after each, until the pusher logs its
		// error; the loop ends as soon as the line appears.
		for (int i = 0; i < 500 && !log.ToString().Contains("There was an error posting the high score: "); i++)
		{
			Host.Frame();
			Thread.Sleep(10);
		}
		Assert.Contains("There was an error posting the high score: ", log.ToString());
	}
}
