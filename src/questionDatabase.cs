/*
 * Loads multiple-choice questions from text assets under Resources "questions" into the shared
 * static list questionDetails, which questionManger samples for each level. LoadTextAssets parses
 * each file six lines per question. It keeps its parse state in static fields across lines, so
 * every caller clears those fields, lineCounter and the list before parsing. Start2 and
 * pushQuetionToDb turn each parsed question into a query URL signed with an MD5 sum of the
 * question text plus secretKey, and Start2 sends each URL through severDataPusher coroutines.
 * Start only requests a level URL through severDataGetter.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;


public class questionDatabase : MonoBehaviour {

	static string QuestionLine;
	static string op1;
	static string op2;
	static string op3;
	static string op4;
	/// <summary>
	/// Holds the sixth line's number, which is 1-based: questionManger reads
	/// options[correctAnswerIndex-1], so "3" selects the third option.
	/// </summary>
	static int answerIndex;
	/// <summary>
	/// Position within the current six-line record, 0 to 5. It is set to -1 after a record is
	/// stored, so the following increment brings it back to 0.
	/// </summary>
	static int lineCounter=0;
	/// <summary>
	/// The loaders fill this list and it is cleared before each file, so it holds only the file
	/// loaded last; questionManger picks its questions from here.
	/// </summary>
	public static List<quetionItem> questionDetails=new List<quetionItem>();
	// The push tools' signing key is read from the machine that runs them, so no build carries it.
	private static string secretKey = System.Environment.GetEnvironmentVariable("QUIZ_SECRET_KEY");

	static TextAsset[] questionFiles;
	static string toSend;
	private static severDataPusher mySeverDataPusher;
	private static severDataGetter mySeverDataGetter;
	void Start () {
		mySeverDataGetter=new severDataGetter();
		// The current level number goes in as the index query value.
		string sendingStr="http://quiz-server.example/webservices/app/cricket_Quiz/sendFromTxt.php?&index="+questionManger.currentLevelNo;
		StartCoroutine (mySeverDataGetter.GetData(sendingStr));
	}

	void Start2 () {
		questionFiles=Resources.LoadAll<TextAsset> ("questions");
		mySeverDataPusher=new severDataPusher();
		for(int i=0,len=questionFiles.Length;i<len;i++)
		{
			print("***********************"+i+"++++++++++++++++");
			QuestionLine = string.Empty;
			op1 = string.Empty;
			op2 = string.Empty;
			op3 = string.Empty;
			op4 = string.Empty;
			// The reset matters here: a file ending mid-record would otherwise leave lineCounter
			// partway and shift every record of the next file.
			lineCounter=0;
			questionDetails.Clear();
			LoadTextAssets(questionFiles[i]);
			for(int j=0,l=questionDetails.Count;j<l;j++)
			{
				quetionItem temp= questionDetails[j];
				string key=temp.question;
				// If QUIZ_SECRET_KEY is unset, secretKey is null and the concatenation hashes the
				// question text alone.
				string hash_Key=MD5Test.Md5Sum(key+secretKey);
				// dbIndex is the 1-based position of the file in questionFiles. Every text field
				// is URL-escaped, while correctAnswerIndex and the hash go in as they are.
				string url="http://localhost/unity_test/addscore.php?dbIndex="
					+(i+1)
						+"&question="
						+WWW.EscapeURL(temp.question)
						+"&options1="
						+WWW.EscapeURL(temp.options[0])
						+"&options2="
						+ WWW.EscapeURL(temp.options[1])
						+ "&options3="
						+WWW.EscapeURL(temp.options[2])
						+ "&options4="
						+WWW.EscapeURL(temp.options[3])
						+"&correctAnswerIndex="
						+temp.correctAnswerIndex
						+"&hash="
						+hash_Key;
				print(j+string.Empty+url);
				StartCoroutine(mySeverDataPusher.pushToServerDB(url));
			}
		}
		Application.Quit ();
	}
	void Start1 () {
		questionFiles=Resources.LoadAll<TextAsset> ("questions");
		mySeverDataPusher=new severDataPusher();
		for(int i=0,len=questionFiles.Length;i<len;i++)
		{
			print("***********************"+i+"++++++++++++++++");
			//push the question to db
			pushQuetionToDb (i);
			StartCoroutine(mySeverDataPusher.pushToServerDB("fgfh"));
		}
		Application.Quit ();
	}
	public static bool LoadFileFrom(string fileName)
	{
		string line;
		// Takes a file-system path, unlike the TextAsset loaders, but fills the same shared parse
		// state and list.
		StreamReader r = new StreamReader(fileName, Encoding.Default);
		using (r)
		{
			do {

				line = r.ReadLine ();
				if (line != null)
				{
					if(lineCounter==0){
						QuestionLine=line;

					}else if (lineCounter==1)
					{
						op1=line;

					}else if (lineCounter==2)
					{
						op2=line;

					}else if (lineCounter==3)
					{
						op3=line;

					}else if (lineCounter==4)
					{
						op4=line;

					}
					else if (lineCounter==5)
					{
						// On a parse failure TryParse leaves answerIndex at 0, and the item is
						// still added with that index.
						if (!int.TryParse(line, out (answerIndex)))
						{
							Debug.LogError("failed to load answerIndex from"+line);
						}
						questionDetails.Add(new quetionItem(QuestionLine,op1,op2,op3,op4,answerIndex));

						lineCounter=-1;


					}
				}
				lineCounter++;

			} while (line != null);
			r.Close();
			return true;
		} 
	}

	/// <summary>
	/// Reads six lines per question as LoadTextAssets does, logging each line.
	/// </summary>
	public static bool LoadTextAssets2(TextAsset textFile)
	{
		StringReader reader = null;

		reader = new StringReader(textFile.text); 
		print(textFile.text);
		if (reader == null) {
			Debug.Log ("puzzles.txt not found or not readable");
			return false;
		} 
		string line;
		while ((line = reader.ReadLine()) != null)
		{Debug.Log (line);
		print(line);
		if(lineCounter==0){
			QuestionLine=line;

		}else if (lineCounter==1)
		{
			op1=line;

		}else if (lineCounter==2)
		{
			op2=line;

		}else if (lineCounter==3)
		{
			op3=line;

		}else if (lineCounter==4)
		{
			op4=line;

		}
		else if (lineCounter==5)
		{
			if (!int.TryParse(line, out (answerIndex)))
			{
				Debug.LogError("failed to load answerIndex from"+line);
			}
			questionDetails.Add(new quetionItem(QuestionLine,op1,op2,op3,op4,answerIndex));


			lineCounter=-1;


		}
		lineCounter++;
		}
		reader.Close();
		return true;

	}
	public static bool LoadTextAssets(TextAsset textFile)
	{
		StringReader reader = null;
		reader = new StringReader(textFile.text); 
		if (reader == null) {
			Debug.Log ("puzzles.txt not found or not readable");

		} 
		else
		{
			string line;
			// Lines map by lineCounter: 0 is the question, 1 to 4 are the options in order and 5
			// is the answer index. A trailing record shorter than six lines is never added.
			while ((line = reader.ReadLine()) != null)
			{
				if(lineCounter==0){
					QuestionLine=line;

				}else if (lineCounter==1)
				{
					op1=line;

				}else if (lineCounter==2)
				{
					op2=line;

				}else if (lineCounter==3)
				{
					op3=line;

				}else if (lineCounter==4)
				{
					op4=line;

				}
				else if (lineCounter==5)
				{
					if (!int.TryParse(line, out (answerIndex)))
					{
						Debug.LogError("failed to load answerIndex from"+line);
					}
					questionDetails.Add(new quetionItem(QuestionLine,op1,op2,op3,op4,answerIndex));
					lineCounter=-1;
				}
				lineCounter++;
			}

		}
		reader.Close();
		return true;

	}
	public static void pushQuetionToDb(int index=-1)
	{
		QuestionLine = string.Empty;
		op1 = string.Empty;
		op2 = string.Empty;
		op3 = string.Empty;
		op4 = string.Empty;
		lineCounter=0;
		questionDetails.Clear();

		// questionFiles must already be loaded here, unlike in loadQuestionDatabase, and index
		// must be a valid position because its default is -1.
		LoadTextAssets(questionFiles[index]);
		// toSend is overwritten on each pass, so after the loop it holds only the URL for the
		// file's last question; this method sends nothing itself.
		for(int i=0,len=questionDetails.Count;i<len;i++)
		{
			quetionItem temp= questionDetails[i];
			string key=temp.question;
			string hash_Key=MD5Test.Md5Sum(key+secretKey);
			toSend="http://localhost/unity_test/addscore.php?"
				+"question="
					+WWW.EscapeURL(temp.question)
					+"&options1="
					+WWW.EscapeURL(temp.options[0])
					+"&options2="
					+ WWW.EscapeURL(temp.options[1])
					+ "&options3="
					+WWW.EscapeURL(temp.options[2])
					+ "&options4="
					+WWW.EscapeURL(temp.options[3])
					+"&correctAnswerIndex="
					+temp.correctAnswerIndex
					+"&hash="
					+hash_Key;
		}
	}
	/// <summary>
	/// Loads the question file at index, as pushQuetionToDb does.
	/// </summary>
	public static void loadQuestionDatabase(int index=-1)
	{
		QuestionLine = string.Empty;
		op1 = string.Empty;
		op2 = string.Empty;
		op3 = string.Empty;
		op4 = string.Empty;
		lineCounter=0;
		questionDetails.Clear();

		// questionFiles is set by Start1 and Start2, and loaded here when neither has run.
		if(questionFiles==null)questionFiles=Resources.LoadAll<TextAsset> ("questions");
		// After this call questionDetails holds only the questions of questionFiles[index], ready
		// for questionManger.Start to sample.
		LoadTextAssets(questionFiles[index]);



	}
	// Update is called once per frame
	void Update () {
	}
}
