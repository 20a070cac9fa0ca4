/*
 * Holds one quiz question: its text, four option strings and the 1-based index of the correct
 * option, plus an answered flag and the single wrong pick (-1 for none), which questionManger sets
 * during play.
 */
using UnityEngine;

public class quetionItem : MonoBehaviour {


	public string question="who is the president of shjgfhsfgjfhbswgftAHJDBASJ DHJFASHFDJASBF?";
	public string[] options=new string[4]{"me","u","he","she"};
	public int correctAnswerIndex;
	public bool isAnswered;
	public int wrongAnsweredIndex=-1;




	public quetionItem(string Aquestion,string Aop1,string Aop2,string Aop3,string Aop4,int AcorrectAnswerIndex)
	{
		question=Aquestion;
		options=new string[4];
		options[0]=Aop1;
		options[1]=Aop2;
		options[2]=Aop3;
		options[3]=Aop4;
		correctAnswerIndex=AcorrectAnswerIndex;
	}
	public quetionItem()
	{
		
	}


	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void  Update () 
	{

	}
}
