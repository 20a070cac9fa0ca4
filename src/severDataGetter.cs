/*
 * Downloads quiz text from a URL in a coroutine, parses it into questionDatabase.questionDetails
 * and then sets the static isProcessingDone flag. The static data field holds the response text,
 * or the error message on failure. If countDownTimer is waiting when parsing ends, playScene loads
 * at once; otherwise other code has to read the flag. GetData only gets past its yield when run
 * through StartCoroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class severDataGetter : MonoBehaviour {
	public static string data=null;
	public static bool isProcessingDone=false;
	// Use this for initialization
	
	
	static string QuestionLine=null;
	 static string op1=null;
	 static string op2=null;
	 static string op3=null;
	 static string op4=null;
	 static int answerIndex=-1;
	 
	/// <summary>
	/// Clears the shared results so a new scene starts with no download recorded.
	/// </summary>
	void Start () {
		
		data=string.Empty;
		isProcessingDone=false;
	
	}
	
	
	/// <summary>
	/// On an error, data holds the error text and isProcessingDone stays false, so a waiting caller
	/// never sees completion from this request.
	/// </summary>
	public IEnumerator GetData(string getter_url  ) {
		
	WWW hs_get = new WWW(getter_url);
			
   	 yield return hs_get; //GET!
    
			if(hs_get.error!=null){
			
			print("There was an error getting the high score: "+hs_get.error);
			data= hs_get.error;
			}
			else{
			
			print("success: "+hs_get.text );
			data=hs_get.text;
			
			//process here
			processQuestions(data);
			onQuestionProcessingDone();
			}

}//end of func
	
	
	void onQuestionProcessingDone(){
	
	isProcessingDone=true;
	
	if(countDownTimer.iswaiting){
	
	Application.LoadLevel("playScene");
	
	}
	
	}
	
 
 
	 /// <summary>
	 /// Expects semicolon-separated fields, six per question: the question, four options, then the
	 /// answer index. For example, "Q;a;b;c;d;2;" gives one item. An incomplete last group is
	 /// dropped. The items replace the questions of an earlier download.
	 /// </summary>
	 void processQuestions(string data){
	 
	 questionDatabase.questionDetails.Clear();
	 string completeData=data;
	 
	 int indexOfSemiCOlon =0;
	 string str2process=string.Empty;
	 
	 int lineCount=0;
	 
	 
	 QuestionLine=string.Empty;
	 op1=string.Empty;
	 op2=string.Empty;
	 op3=string.Empty;
	 op4=string.Empty;
	 answerIndex=-1;
	 
	 
	 while (!string.IsNullOrEmpty(completeData))
	 {
	 
		// Takes one field at a time: the text before the next semicolon, or all that is left when
		// none remains; "a;b" yields a, then b, then an empty rest ends the loop.
		indexOfSemiCOlon=completeData.IndexOf(';');
		if(indexOfSemiCOlon<0)
		{
			indexOfSemiCOlon=completeData.Length;
		}
		str2process=completeData.Substring(0,indexOfSemiCOlon);
		
		completeData = indexOfSemiCOlon<completeData.Length ? completeData.Substring(indexOfSemiCOlon+1) : string.Empty;
		lineCount++;	
		
		
		if(lineCount==1){
		     QuestionLine=str2process;
			} 
			
			
			else if(lineCount==2){
			op1 =str2process;
			}
			
			
			else if(lineCount==3){
			op2 =str2process;
			}
			
			else if(lineCount==4){
			op3 =str2process;
			}
			
			else if(lineCount==5){
			op4 =str2process;
			}
			
			else if(lineCount==6){
					
					//Answer index 
			if(!int.TryParse(str2process, out answerIndex))
			{
			Debug.LogError("failed to load answerIndex from"+ str2process);
			}
			else{
			
			questionDatabase.questionDetails.Add( new quetionItem(QuestionLine,op1,op2,op3,op4,answerIndex));
			}
			
			QuestionLine=string.Empty;
			op1=string.Empty;
			op2=string.Empty;
			op3=string.Empty;
			op4=string.Empty;
			answerIndex=-1;
			lineCount=0;
			
			} 
		 
	}//end of while 
	
	// Logs each parsed question with its four options and answer index.
	for(int i=0 ; i<questionDatabase.questionDetails.Count ; i++){
	quetionItem item = questionDatabase.questionDetails[i];
	print(item.question +item.options[0]+","+item.options[1]+","+item.options[2]+","+item.options[3]+","+item.correctAnswerIndex);
	}
	 
	}
	
}
