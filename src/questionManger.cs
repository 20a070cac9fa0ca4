/*
 * Runs one quiz level. Start saves the on-screen positions of panels and buttons, picks ten
 * distinct questions from questionDatabase.questionDetails, wires the option and navigation
 * buttons and shows the first question. Elements are hidden by moving them to
 * positionToMoveTheBtns and shown by moving them back to their saved positions, so positions must
 * be saved before anything moves. displayQuestionAtIndex draws a question in one of three states:
 * fresh, one wrong pick removed, or answered with only the correct option shown. checkTheAnswer
 * scores a pick, updates the shared question items and moves on, while the static level totals and
 * progressBar.levelsStars keep the results.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class questionManger : MonoBehaviour {

	public Image background;
	GameObject ok;
	Sprite[] backgroundSprits;
	public Button op1;
	public Button op2;
	public Button op3;
	public Button op4;
	public Text qustionPanel;
	public Text timerPanel;
	public Text qustionNoPanel;
	public Text scorePanel;
	public Button submitBtn;
	public Button nextBtn;
	public Button prevBtn;
	float currentQueApearTime;
	float currentQueAnswerTime;

	int earnedPoint;
	int timeBonus;
	int wicketBonus;
	int totalPointOnCurrentLevel;
	int currentWicketsInHand;
	int attemptOnCurrentQuetion;

	/// <summary>
	/// Level totals are static so other classes can read them. They are zeroed at the end of Start,
	/// and only checkTheAnswer adds to them.
	/// </summary>
	public static int totalEarnedAnswerPointFromCurrentLevel;
	public static int totalEarnedTimeBonusFromCurrentLevel;
	public static int totalEarnedWicketBonusFromCurrentLevel;
	public static int totalPointFromCurrentLevel;
	public static int StarFromCurrentLevel;


	/// <summary>
	/// A correct answer scores 6 on the first try or 4 after one wrong pick, plus wicketBonusRate
	/// and a time bonus of up to maxTImeBonus.
	/// </summary>
	int pointForCorrectAnswerOn1stAttempt=6;
	int pointForCorrectAnswerOn2ndAttempt=4;
	int freeTimeToAnswer=5;
	int maxTImeBonus=5;
	int timeBonuSDeductionRateOnPerSec=1;
	int wicketBonusRate=10;
	int penaltyOnWrongAnswer=2;
	/// <summary>
	/// Wickets in hand start at this count and drop by one for each question missed twice. The
	/// score panel shows maxWicketNumber minus the wickets in hand.
	/// </summary>
	int maxWicketNumber=10;

	UnityEngine.Events.UnityAction action1;
	UnityEngine.Events.UnityAction action2;
	UnityEngine.Events.UnityAction action3;
	UnityEngine.Events.UnityAction action4;
	Timer timerClass;
	/// <summary>
	/// 1-based; it selects the background sprite by name and the slot in progressBar.levelsStars.
	/// </summary>
	public static int currentLevelNo = 1;
	public static int totalLevelNo=10;
	public List<quetionItem> questionDetailsList=new List<quetionItem>();



	/// <summary>
	/// Position in questionDetailsList of the shown question. It starts at -1 in Start so the first
	/// dispalyNextQuestion lands on 0.
	/// </summary>
	public int currentQuestionIndexNo;

	Transform actualPrevBtnTran;
	Transform actualNextBtnTran;
	Vector3 submitBtnActualPos;
	Vector3 prevBtnActualPos;
	Vector3 nextBtnActualPos;

	public CanvasRenderer renderer1;
	public CanvasRenderer renderer2;
	public CanvasRenderer renderer3;
	public CanvasRenderer renderer4;

	public CanvasRenderer notificationRenderer;
	Vector3 notificationRendererActualPos;
	public Text notificationText;

	//corect option Panel
	public CanvasRenderer renderer4OptionPanel;
	public CanvasRenderer renderer4CorrectAnswerDisplay;
	Vector2 renderer4CorrectAnswerDisplayBtnActualPos;
	public Text correctanswerDisplay;


	Vector3 op1BtnPanelActualPos;
	Vector3 op2BtnPanelActualPos;
	Vector3 op3BtnPanelActualPos;
	Vector3 op4BtnPanelActualPos;
	/// <summary>
	/// The spot hidden elements are moved to; Start sets it to (-1200,1200).
	/// </summary>
	Vector2 positionToMoveTheBtns;

	public int getLevelBackGroundSpriteof(string levelNumber)
	{
		int index = 0;
		// Linear search for a sprite whose name equals levelNumber exactly, for example "3" for
		// level 3. With no match the loop runs out and the method returns backgroundSprits.Length.
		for (index = 0; index < backgroundSprits.Length; index++) {

			if (string.Compare (backgroundSprits [index].name, levelNumber) == 0) {
				break;
			}

		}
		return index;
	}

	void Start () {


		scorePanel.text = "0/10";
		// Positions are captured before any element is moved, so displayQuestionAtIndex can
		// restore them later.
		renderer4CorrectAnswerDisplayBtnActualPos=renderer4CorrectAnswerDisplay.transform.position;
		positionToMoveTheBtns=new Vector2(-1200,1200);

		backgroundSprits=Resources.LoadAll<Sprite> ("backgroundSprits");

		notificationRendererActualPos=notificationRenderer.transform.position;
		//save the positon for hiding and showing
		prevBtnActualPos = prevBtn.transform.position;
		nextBtnActualPos = nextBtn.transform.position;
		notificationRenderer.transform.position = positionToMoveTheBtns;

		submitBtnActualPos = submitBtn.transform.position;
		submitBtn.transform.position = positionToMoveTheBtns;


		//store the option renderer position to get back to these pos
		op1BtnPanelActualPos = renderer1.transform.position;
		op2BtnPanelActualPos = renderer2.transform.position;
		op3BtnPanelActualPos = renderer3.transform.position;
		op4BtnPanelActualPos = renderer4.transform.position;

		//declare initial scores
		earnedPoint = 0;
		timeBonus=0;
		wicketBonus=0;
		totalPointOnCurrentLevel = 0;
		currentWicketsInHand = maxWicketNumber;//initial wicket in hand
		scorePanel.text = totalEarnedAnswerPointFromCurrentLevel + " / " + (maxWicketNumber-currentWicketsInHand);
		timerPanel.text="00:00";
		timerClass = FindObjectOfType<Timer> ();
		//call back action of buttons
		action1 = () => {
			checkTheAnswer(1);
			emptyFunc();
		};
		action2 = () => 
		{
			checkTheAnswer(2);
			emptyFunc();

		};
		action3 = () => 
		{
			checkTheAnswer(3);
			emptyFunc();

		};
		action4 = () => 
		{
			checkTheAnswer(4);
			emptyFunc();

		};
		currentQuestionIndexNo = -1;

		//set the background pic according to level
		background.sprite=backgroundSprits [getLevelBackGroundSpriteof(currentLevelNo.ToString())];
		scorePanel.text = "0/0";

		//pick 10 quetion from the loaded qustion in question.txt
		questionDetailsList.Clear ();
		// Draws with replacement and skips any question whose text is already picked, so the loop
		// runs until ten different question texts are collected.
		while (questionDetailsList.Count < 10) {
		
			int index = UnityEngine.Random.Range (0, questionDatabase.questionDetails.Count);
			quetionItem temp = questionDatabase.questionDetails [index];
			// Sets the flag on the shared item, not on a copy, so each new level resets the
			// database entries, their wrong picks too.
			temp.isAnswered = false;
			temp.wrongAnsweredIndex = -1;
			bool isAlreadyIn = false;
			for (int i = 0; i < questionDetailsList.Count; i++) {
				string s1 = questionDetailsList [i].question;
				string s2 = temp.question;
				if (string.Compare (s1, s2) == 0) {
					isAlreadyIn = true;
					break;
				} else {
					continue;
				}
			}
			if (!isAlreadyIn) {
			
				questionDetailsList.Add (temp);
			}
			

		}
		// Navigation listeners are added once here, while option listeners are removed and
		// re-added on every display.
		nextBtn.onClick.AddListener (() => {
			dispalyNextQuestion ();
			return;
		});
		prevBtn.onClick.AddListener (() => {
			dispalyPreviousQuestion ();
			return;
		});







		dispalyNextQuestion ();




		// The static totals keep the previous level's values until this reset.
		earnedPoint = 0;
		totalEarnedAnswerPointFromCurrentLevel=0;
		totalEarnedTimeBonusFromCurrentLevel=0;
		totalEarnedWicketBonusFromCurrentLevel=0;
		totalPointFromCurrentLevel=0;
		totalPointOnCurrentLevel=0;

	}


	void performOnUp () {

	}
	void dispalyNextQuestion()
	{


		// Each newly shown question starts at zero attempts; displayQuestionAtIndex raises this to
		// 1 if the question already has a wrong pick.
		attemptOnCurrentQuetion = 0;

		
		currentQuestionIndexNo++;

		// With ten questions, stepping past index 9 clamps back to 9 and returns without
		// redrawing.
		if (currentQuestionIndexNo > questionDetailsList.Count - 1) {
			currentQuestionIndexNo=questionDetailsList.Count-1;
			Debug.Log ("no more quetion");
			return;

		}
		displayQuestionAtIndex (currentQuestionIndexNo);
		qustionNoPanel.text = "Question "+(currentQuestionIndexNo+1);
	}
	void dispalyPreviousQuestion()
	{
		attemptOnCurrentQuetion = 0;




		currentQuestionIndexNo--;
		// Stepping back from index 0 clamps to 0 and returns without redrawing.
		if (currentQuestionIndexNo < 0 ) 
		{
			currentQuestionIndexNo = 0;
			Debug.LogError ("no more quetion");
			return;

		}displayQuestionAtIndex (currentQuestionIndexNo);
		qustionNoPanel.text = "Question "+(currentQuestionIndexNo+1);
	}

	void clearTextInButtons()
	{
		Text text=null;
		text = op1.GetComponentInChildren<Text>();
		if (text)text.text=string.Empty;
		text = op2.GetComponentInChildren<Text>();
		if (text)text.text=string.Empty;
		text = op3.GetComponentInChildren<Text>();
		if (text)text.text=string.Empty;
		text = op4.GetComponentInChildren<Text>();
		if (text)text.text=string.Empty;
	}
	void addListenerInButtons()
	{

		op1.onClick.AddListener(action1);
		op2.onClick.AddListener(action2);
		op3.onClick.AddListener(action3);
		op4.onClick.AddListener(action4);
	}
	void RemoveListenerInButtons()
	{

		op1.onClick.RemoveListener(action1);
		op2.onClick.RemoveListener(action2);
		op3.onClick.RemoveListener(action3);
		op4.onClick.RemoveListener(action4);

	}
	void displayQuestionAtIndex(int index)
	{
		// Both message panels and all four option panels are reset first, so each state below
		// starts from the same layout.
		renderer4CorrectAnswerDisplay.transform.position = positionToMoveTheBtns;
		notificationRenderer.transform.position = positionToMoveTheBtns;
		renderer1.transform.position = op1BtnPanelActualPos;
		renderer2.transform.position = op2BtnPanelActualPos;
		renderer3.transform.position = op3BtnPanelActualPos;
		renderer4.transform.position = op4BtnPanelActualPos;
		// Index 0 hides the previous button, the last index moves the next button to a fixed
		// point, and any other index restores both.
		if(index==0)
		{
			prevBtn.transform.position =positionToMoveTheBtns;
		}
		else if(index==questionDetailsList.Count-1)
		{
			Vector2 newPos=new Vector2(-100,200);
			nextBtn.transform.position=newPos;
		}
		else
		{
			prevBtn.transform.position = prevBtnActualPos;
			nextBtn.transform.position = nextBtnActualPos;
		}
		quetionItem temp=questionDetailsList[index];
		qustionPanel.text=temp.question;
		// Removing before re-adding keeps exactly one listener per option when a question is
		// redrawn, and leaves answered questions with no option listeners.
		RemoveListenerInButtons();


		if(!temp.isAnswered)
		{
			// Opens the time-bonus window for this question.
			currentQueApearTime=timerClass.playTime;
			Text text=null;
			text = op1.GetComponentInChildren<Text>();
			if (text)text.text=temp.options[0];
			text = op2.GetComponentInChildren<Text>();
			if (text)text.text=temp.options[1];
			text = op3.GetComponentInChildren<Text>();
			if (text)text.text=temp.options[2];
			text = op4.GetComponentInChildren<Text>();
			if (text)text.text=temp.options[3];

			addListenerInButtons();
			// Reads the wrong pick through currentQuestionIndexNo rather than index. Every call in
			// this class passes currentQuestionIndexNo, so the two match.
			if(questionDetailsList[currentQuestionIndexNo].wrongAnsweredIndex!=-1)
			{
				attemptOnCurrentQuetion = 1;
				int i=questionDetailsList[currentQuestionIndexNo].wrongAnsweredIndex;
				// The earlier wrong pick (1 to 4, set by checkTheAnswer) is hidden, unhooked and
				// blanked, so the player chooses among the other three for the second-attempt
				// score.
				if(i==1)
				{
					text = op1.GetComponentInChildren<Text>();
					op1.onClick.RemoveListener(action1);
					renderer1.transform.position = positionToMoveTheBtns;
				}
				else if(i==2)
				{
					text = op2.GetComponentInChildren<Text>();
					op2.onClick.RemoveListener(action2);
					renderer2.transform.position = positionToMoveTheBtns;
				}
				else if(i==3)
				{
					text = op3.GetComponentInChildren<Text>();
					op3.onClick.RemoveListener(action3);
					renderer3.transform.position = positionToMoveTheBtns;
				}
				else if(i==4)
				{
					text = op4.GetComponentInChildren<Text>();
					op4.onClick.RemoveListener(action4);
					renderer4.transform.position = positionToMoveTheBtns;
				}
				text.text="";


			}

		}
		else
		{
			clearTextInButtons();
			// correctAnswerIndex is 1-based: a value of 3 shows options[2].
			string resultCorrectOption=questionDetailsList[currentQuestionIndexNo].options[questionDetailsList[currentQuestionIndexNo].correctAnswerIndex-1];
			Text text;

			text = op1.GetComponentInChildren<Text>();
			if (text)text.text=resultCorrectOption;
			//hide 3 option button

			//show panel which have the answer displayed only
			renderer1.transform.position = positionToMoveTheBtns;
			renderer2.transform.position = positionToMoveTheBtns;
			renderer3.transform.position = positionToMoveTheBtns;
			renderer4.transform.position = positionToMoveTheBtns;
			renderer4CorrectAnswerDisplay.transform.position = renderer4CorrectAnswerDisplayBtnActualPos;
			//showw the correct answer for the quetion
			correctanswerDisplay.text = resultCorrectOption;
		}


	}
	// Update is called once per frame
	void Update () {
	}
	void emptyFunc()
	{
		
	}
	Text clickedText;
	string clickedResult;

	/// <summary>
	/// Identifies the pick by the text on the clicked button and compares it with the correct
	/// option's text, so matching rests on text, not on button position.
	/// </summary>
	void checkTheAnswer (int btnNo) {
		if (questionDetailsList [currentQuestionIndexNo].isAnswered) {
			Debug.Log("already answered");
			return;
		}
		// btnNo comes only from action1 to action4, so one of these branches always sets
		// clickedText.
		if (btnNo == 1 )
		{
			clickedText =  op1.GetComponentInChildren<Text>();

		}
		else if (btnNo == 2 )
		{
			clickedText =  op2.GetComponentInChildren<Text>();

		}
		else if (btnNo == 3 )
		{
			clickedText =  op3.GetComponentInChildren<Text>();

		}
		else if (btnNo == 4 )
		{
			clickedText =  op4.GetComponentInChildren<Text>();

		}
		clickedResult=clickedText.text;

		int temp = questionDetailsList[currentQuestionIndexNo].correctAnswerIndex-1;
		quetionItem quetionItemCurrent=questionDetailsList[currentQuestionIndexNo];
		string resultCorrectOption=quetionItemCurrent.options[temp];
		if (string.Compare (clickedResult, resultCorrectOption) == 0) {

			if(attemptOnCurrentQuetion==0)
			{
				totalEarnedAnswerPointFromCurrentLevel+=pointForCorrectAnswerOn1stAttempt;
			}else if(attemptOnCurrentQuetion==1)
			{
				totalEarnedAnswerPointFromCurrentLevel+=pointForCorrectAnswerOn2ndAttempt;
			}
			else if(attemptOnCurrentQuetion>1)
			{
				Debug.LogError("fatal logical error!!!!!!how he get more then 2 attempt");
			}
			totalEarnedWicketBonusFromCurrentLevel+=wicketBonusRate;
			currentQueAnswerTime = timerClass.playTime;
			// Elapsed whole seconds between the question appearing and the answer. For example, 7
			// s is 2 past freeTimeToAnswer and gives 5 - 2 = 3; 5 s or less gives 5; 10 s or more
			// gives 0.
			int t=(int)(currentQueAnswerTime-currentQueApearTime);
			int differenceinTM=System.Math.Abs(t);
			int localTimeBonus =0;
			if(differenceinTM<10)
			{
				if(differenceinTM<=freeTimeToAnswer)
				{
					localTimeBonus=maxTImeBonus;
				}
				else
				{
					
					int temp1=System.Math.Abs(freeTimeToAnswer - differenceinTM);
					localTimeBonus=maxTImeBonus-(temp1);
				}
				
			}

			totalEarnedTimeBonusFromCurrentLevel+=localTimeBonus;
			// Each correct answer adds at most 6 + 5 + 10 to the total, so ten quick first-try
			// answers reach 210.
			totalPointFromCurrentLevel=totalEarnedAnswerPointFromCurrentLevel+totalEarnedTimeBonusFromCurrentLevel+totalEarnedWicketBonusFromCurrentLevel;
			
			
			scorePanel.text=totalEarnedAnswerPointFromCurrentLevel+" / " +(maxWicketNumber-currentWicketsInHand);
			questionDetailsList[currentQuestionIndexNo].isAnswered=true;
			// Marking the item answered first makes this redraw show only the correct option.
			displayQuestionAtIndex(currentQuestionIndexNo);
			
			
			bool isAnyUnanswered=false;
			int i=0;
			for(;i< questionDetailsList.Count;i++)
			{
				if(!questionDetailsList[i].isAnswered)
				{
					// After the loop, i is the first unanswered index.
					isAnyUnanswered=true;
					break;
				}
			}
			// i now points at the first unanswered question, or equals the list count if none
			// remain.
			if(isAnyUnanswered==false)
			{
				// Stars are given only once every question is answered and the total reaches 168;
				// for example, 190 falls in the 186 band and earns 3. A stored count is replaced
				// only by a higher one, and the submit button appears.
				if(totalPointFromCurrentLevel>=168)
				{
					if(totalPointFromCurrentLevel>=198)
					{
						StarFromCurrentLevel=5;
					}
					else if(totalPointFromCurrentLevel>=192)
					{
						StarFromCurrentLevel=4;
					}
					else if(totalPointFromCurrentLevel>=186)
					{
						StarFromCurrentLevel=3;
					}
					else if(totalPointFromCurrentLevel>=180)
					{
						StarFromCurrentLevel=3;
					}
					else if(totalPointFromCurrentLevel>=174)
					{
						StarFromCurrentLevel=2;
					}
					else if(totalPointFromCurrentLevel>=168)
					{
						StarFromCurrentLevel=1;
					}
					else 
					{
						Debug.LogError("fatal logical error");
					}
					if(progressBar.levelsStars[currentLevelNo-1]<StarFromCurrentLevel)
					{
						progressBar.levelsStars[currentLevelNo-1]=StarFromCurrentLevel;
					}
					submitBtn.transform.position=submitBtnActualPos;


				}
				else
				{
					Debug.Log("Try again message to user to try the level once more and score same or higher than 168");
				}

			}
			else if(currentQuestionIndexNo==questionDetailsList.Count-1)
			{
				// On the last question with gaps left, the notification names the first unanswered
				// question by its 1-based number.
				Debug.Log("go and solve question "+(i+1));
				notificationRenderer.transform.position=notificationRendererActualPos;
				notificationText.text="Quetion "+(i+1)+" Unanswered";
			}
			else if(!questionDetailsList[currentQuestionIndexNo+1].isAnswered)
			{
				dispalyNextQuestion();

			}
			else
			{
				print("fsfsfs");
			}

		} else {
			// attemptOnCurrentQuetion counts wrong picks on this question: 1 after the first and 2
			// after the second.
			attemptOnCurrentQuetion=attemptOnCurrentQuetion+1;
			if(attemptOnCurrentQuetion==1)
			{
				// On the first wrong pick the button is remembered, so later redraws hide it too,
				// and the time-bonus window restarts from now.
				questionDetailsList[currentQuestionIndexNo].wrongAnsweredIndex=btnNo;
				if (btnNo == 1 )
				{
					
					clickedText =  op1.GetComponentInChildren<Text>();
					op1.onClick.RemoveListener(action1);
					renderer1.transform.position = positionToMoveTheBtns;
					
				}
				else if (btnNo == 2 )
				{
					clickedText =  op2.GetComponentInChildren<Text>();
					op2.onClick.RemoveListener(action2);
					renderer2.transform.position = positionToMoveTheBtns;
					
				}
				else if (btnNo == 3 )
				{
					clickedText =  op3.GetComponentInChildren<Text>();
					op3.onClick.RemoveListener(action3);
					renderer3.transform.position = positionToMoveTheBtns;
					
				}
				else if (btnNo == 4 )
				{
					clickedText =  op4.GetComponentInChildren<Text>();
					op4.onClick.RemoveListener(action4);
					renderer4.transform.position = positionToMoveTheBtns;
					
				}
				clickedText.text="";
				currentQueApearTime=timerClass.playTime;


			}
			else if (attemptOnCurrentQuetion==2)
			{
				// A second wrong pick ends the question with no points and costs one wicket; the
				// redraw then shows the correct answer.
				attemptOnCurrentQuetion=0;
				questionDetailsList[currentQuestionIndexNo].isAnswered=true;
				displayQuestionAtIndex(currentQuestionIndexNo);
				currentWicketsInHand=currentWicketsInHand-1;
				// The index check comes first, so the +1 lookup stays inside the list on the last
				// question.
				if(currentQuestionIndexNo<questionDetailsList.Count-1 && !questionDetailsList[currentQuestionIndexNo+1].isAnswered)
				{
					dispalyNextQuestion();
					
				}
				else
				{
					print("fsfsfs");
				}

			}
			// The panel reads answer points over questions lost to two wrong picks.
			scorePanel.text=totalEarnedAnswerPointFromCurrentLevel+" / " +(maxWicketNumber-currentWicketsInHand);
		}
	}


}
