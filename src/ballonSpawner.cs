using UnityEngine;

public class ballonSpawner : MonoBehaviour
{

    /// <summary>
    /// Static, so the value outlives the scene. Start resets it.
    /// </summary>
    public static int ballonCount ;
    public int maxBallonCount;

    public ballon ballonPrefab;
    // Use this for initialization
    void Start()
    {
        //change the static variable value to 0
        ballonCount = 0;

        Invoke("checkBallonCount", 1);//this function will be called in 1 second
    }

    //this function will spawn new balloon at a random interval only if the number of balloons is less then max baloon count
    void checkBallonCount()
    {
        // Spawns only while the game is resumed. The check always reschedules itself, so it runs
        // for the spawner's whole lifetime.
        if ((ballonCount < maxBallonCount) && playScript.gameResumed)
        {
            ballon newBallon = (ballon)Instantiate(ballonPrefab); //creating a instance of ballon
            ballonCount++;
            newBallon.direction = Random.Range(1, 4);//1 ,2,3
            
            // x is a whole number from -7 to 6.
            Vector3 randomposition = new Vector3(Random.Range(-7, 7), Random.Range(-6, -8), 0);//calculating the random postiton for the spawning balloon
            newBallon.transform.position = randomposition;//update the position of the created balloon

        }

        Invoke("checkBallonCount", Random.Range(2, 3));//this function will be called at random interval between 2 and 3 seconds
    }
}
