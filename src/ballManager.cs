/*
 * Shows a ball counter as "Ball : n" on the attached Text, starting at 20. MinusBall and AddBall
 * change the count, and Update redraws it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ballManager : MonoBehaviour
{
    Text ballLefttext;
    int BallLeftNumber=20;
    
    void Start ()
    {
        ballLefttext = GetComponent<Text>();
    }
    void Update ()
    {
        ballLefttext.text = "Ball : " + BallLeftNumber;
    }
    public void MinusBall(int Ballamount)
    {
        BallLeftNumber = BallLeftNumber - Ballamount;
    }

    public void AddBall(int Amount)
    {
        BallLeftNumber = BallLeftNumber + Amount;
    }
}
