/*
 * Runs a self-rescheduling Invoke loop starting one second after Start. Each tick spawns one cute
 * monkey, using the Christmas prefab on level 6, while the shared count is under maxMonkeyCount
 * and playScript.gameResumed is set.
 */
using UnityEngine;

public class cuteMonkeySpawner : MonoBehaviour
{
    public cuteMonkey playerPrefab;
    public cuteMonkey playerCristmasPrefab;
    public static int cuteMonkeyCount = 0;
    public int maxMonkeyCount;
    public static int monekyOnJumpingStage;
    public static int maxMonekyOnJumpStage = 2;


    public Vector3 leftSideSpwanPoint = new Vector3(-10.476f, -2.2666f, 0);
    public Vector3 rightSideSpwanPoint = new Vector3(12.574f, -2.2666f, 0);


    private Vector3 lastSpawnedItemPos;
    Ray ray;
    RaycastHit hit;
    int[] arrayOfPos;
    int maxAttemptToChooseFreeSpace = 500;


    // Use this for initialization
    void Start()
    {
        lastSpawnedItemPos.x = 6.8486f;

        // Reset because the count is static and survives scene reloads.
        cuteMonkeySpawner.cuteMonkeyCount = 0;


        Invoke("checkMonkeyCount", 1);//this function will be called in 1 second
    }

    void checkMonkeyCount()
    {
        if ((cuteMonkeyCount < maxMonkeyCount) && playScript.gameResumed)
        {
            cuteMonkey newMonkey;
            if (savePoints.currentLevel == 6)
            {
                newMonkey = (cuteMonkey)Instantiate(playerCristmasPrefab);
            }
            else newMonkey = (cuteMonkey)Instantiate(playerPrefab);

            // x is a whole number from -7 to 6 on a fixed ground line; the count rises in
            // cuteMonkey.Start, not here.
            float r = Random.Range(-7, 7);
            Vector3 tempv = new Vector3(r, -2.4847f, 0);
            newMonkey.transform.position = tempv;

            lastSpawnedItemPos = newMonkey.transform.position;

        }

        // Rescheduled even when nothing spawned, so spawning resumes once the game resumes or a
        // monkey is destroyed.
        Invoke("checkMonkeyCount", Random.Range(2, 3));//this function will be called at random interval between 2 and 3 seconds
    }
}
