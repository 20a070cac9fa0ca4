// The quiz's scenes and a played level: the level grid, isReady (download and countdown), the
// quiz level (playScene in the quiz) and resultScene.
using System;
using System.Threading;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

/// <summary>The quiz level's objects: questionManger with its buttons, texts and panels, and Timer.</summary>
class QuizLevel
{
	/// <summary>
	/// The field initializer runs before the constructor body, so the questionManager object exists
	/// before the timer and the panels are made and wired into it.
	/// </summary>
	public readonly questionManger questions = Scenes.Add<questionManger>("questionManager");

	public QuizLevel()
	{
		Scenes.Add<Timer>("timer");
		questionManger q = questions;
		q.background = Scenes.Add<Image>("background");
		q.op1 = Option(q.renderer1 = Scenes.Add<CanvasRenderer>("option1"), 200);
		q.op2 = Option(q.renderer2 = Scenes.Add<CanvasRenderer>("option2"), 100);
		q.op3 = Option(q.renderer3 = Scenes.Add<CanvasRenderer>("option3"), 0);
		q.op4 = Option(q.renderer4 = Scenes.Add<CanvasRenderer>("option4"), -100);
		q.qustionPanel = Scenes.Label("question");
		q.timerPanel = Scenes.Label("timer");
		q.qustionNoPanel = Scenes.Label("questionNo");
		q.scorePanel = Scenes.Label("score");
		q.nextBtn = Scenes.Btn("nextBtn", 300, -300);
		q.prevBtn = Scenes.Btn("prevBtn", -300, -300);
		q.submitBtn = Scenes.Btn("submitBtn", 0, -300);
		// A static method of slotScript is bound here, so no slotScript object is needed in this
		// scene. Submitting leads to resultScene, which Build fills and Play reads through result.
		q.submitBtn.onClick.AddListener(slotScript.loadResultScene);
		q.notificationRenderer = Scenes.Add<CanvasRenderer>("notification");
		q.notificationText = Scenes.Label("notificationText", q.notificationRenderer);
		q.renderer4OptionPanel = Scenes.Add<CanvasRenderer>("optionPanel");
		q.renderer4CorrectAnswerDisplay = Scenes.Add<CanvasRenderer>("correctAnswer");
		q.correctanswerDisplay = Scenes.Label("correctAnswerText", q.renderer4CorrectAnswerDisplay);
	}

	/// <summary>
	/// Option places the panel at (0, y) and puts a button at the same spot as the panel's child,
	/// named after the panel (option1 gives option1Btn). The button has a Text child named text,
	/// which Play prints. Shown depends on that parent: it reads the panel's y, not the button's.
	/// </summary>
	static Button Option(CanvasRenderer panel, float y)
	{
		panel.transform.position = new Vector3(0, y, 0);
		Button b = Scenes.Btn(panel.name + "Btn", 0, y, panel);
		Scenes.Label("text", b);
		return b;
	}

	/// <summary>An option still on screen: a wrong first pick moves its panel away.</summary>
	public static bool Shown(Button option) => option.transform.parent.position.y < 1000;
}

/// <summary>
/// Build sets these fields as each quiz scene loads. Play reads them only after the frame that
/// loaded that scene.
/// </summary>
static class QuizScenes
{
	public static dynamicBtnCreate grid;
	public static countDownTimer countdown;
	public static QuizLevel level;
	public static resultShow result;

	/// <summary>The slot button that dynamicBtnCreate copies: its number Text first, then its starDisplayImg Image.</summary>
	static readonly Button slot = MakeSlot();

	/// <summary>
	/// The child order matters: the number Text is added before the starDisplayImg Image. Because
	/// slot is a static readonly field, this runs once, and every load of quizLevels gets the same
	/// slot button.
	/// </summary>
	static Button MakeSlot()
	{
		Button b = Scenes.Btn("slot", 0, 0);
		Scenes.Label("number", b);
		new GameObject("starDisplayImg").AddComponent<Image>().transform.parent = b.transform;
		Host.Prefab(b.gameObject);
		return b;
	}

	/// <summary>
	/// Build returns true when it built the scene, which stops Scenes.Build. It returns false for
	/// any other name. playScene counts as a quiz scene only while Scenes.quiz is set; otherwise it
	/// falls through to false and a tap-game Round is built.
	/// </summary>
	public static bool Build(string level)
	{
		switch (level)
		{
			case "quizLevels":
				Scenes.Camera(Scenes.Add<panelManager>("panelManager"));
				grid = Scenes.Add<dynamicBtnCreate>("grid");
				grid.slots = slot;
				return true;
			case "isReady":
				Scenes.Add<questionDatabase>("questionDatabase");
				countdown = Scenes.Add<countDownTimer>("countDownTimer");
				countdown.guiText = Scenes.Label("countdownText");
				return true;
			case "playScene" when Scenes.quiz:
				QuizScenes.level = new QuizLevel();
				return true;
			case "resultScene":
				result = Scenes.Add<resultShow>("result");
				result.earnedPointPanel = Scenes.Label("earned"); result.timerBonusPanel = Scenes.Label("timerBonus");
				result.wicketPanel = Scenes.Label("wicket"); result.totalPointPanel = Scenes.Label("total");
				result.starPanel = Scenes.Label("stars"); result.shareBtn = Scenes.Btn("shareBtn", 0, -300);
				return true;
		}
		return false;
	}

	/// <summary>Clicks level 1 on the grid, waits for the download and the countdown, answers the ten
	/// questions (one pick a question, a second where the first was wrong), then submits.</summary>
	public static int Play(float dt)
	{
		// The flag must be set before any load, so that playScene later builds a QuizLevel instead
		// of a Round.
		Scenes.quiz = true;
		Host.LoadLevel("quizLevels");
		Host.Frame(dt);
		// This clicks the first Button under the grid, the first slot dynamicBtnCreate made during
		// the frame above.
		Host.Click(grid.GetComponentsInChildren<Button>()[0]);
		Host.Frame(dt);
		string shown = null;
		// The wait is bounded by 20 seconds of wall-clock time, however many simulated frames
		// pass. Each pass runs a frame, prints the countdown when its text changes, and sleeps 2
		// ms.
		DateTime giveUp = DateTime.Now.AddSeconds(20);
		while (Application.loadedLevelName == "isReady" && DateTime.Now < giveUp)
		{
			Host.Frame(dt);
			// Nothing is printed until the isReady scene has built countdown.
			if (countdown && countdown.guiText.text != shown) Console.WriteLine("Countdown: " + (shown = countdown.guiText.text));
			Thread.Sleep(2);
		}
		// The wait ends on a timeout or on another scene; in both cases any scene but playScene
		// means no quiz.
		if (Application.loadedLevelName != "playScene")
		{
			Console.WriteLine("The questions did not download: " + severDataGetter.data);
			return 1;
		}
		Host.Frame(dt);
		questionManger q = level.questions;
		Button[] options = { q.op1, q.op2, q.op3, q.op4 };
		for (int n = 0; n < 10; n++)
		{
			// The index is taken before any click, so the inner loop keeps testing the same
			// question's isAnswered.
			int index = q.currentQuestionIndexNo;
			Console.WriteLine(q.qustionNoPanel.text + ": " + q.qustionPanel.text);
			// Picks start at option n % 4 and wrap around mod 4. Question 0 starts at op1,
			// question 1 at op2, and question 4 at op1 again. Options moved off screen are
			// skipped, and the loop ends once the question counts as answered.
			for (int pick = n % 4; !q.questionDetailsList[index].isAnswered; pick = (pick + 1) % 4)
			{
				if (!QuizLevel.Shown(options[pick])) continue;
				Host.Run(1.5f, dt);
				Console.WriteLine("  clicked: " + options[pick].GetComponentInChildren<Text>().text);
				Host.Click(options[pick]);
				Console.WriteLine("  score panel: " + q.scorePanel.text);
			}
		}
		// The level number is used minus one as the index, so level 1 reads element 0.
		Console.WriteLine("Stars: " + progressBar.levelsStars[questionManger.currentLevelNo - 1]);
		Host.Click(q.submitBtn);
		Host.Frame(dt);
		Host.Frame(dt);
		// A false result means resultScene was never built, and the run counts as failed.
		if (!result) return 1;
		foreach (Text t in new[] { result.earnedPointPanel, result.timerBonusPanel, result.wicketPanel, result.totalPointPanel, result.starPanel })
			Console.WriteLine(t.text);
		return 0;
	}
}
