/*
 * Start adds one to ballonSpawner's shared count and places five bananas in a zigzag row as static
 * items, using the Christmas prefab on level 6.
 */
using UnityEngine;

public class bananaSpawner : MonoBehaviour
{
    public banana bananaPrefab;
    public banana bananaCristmasPrefab;
    public Vector3 leftSideSpwanPoint = new Vector3(-9.4599f, 1.8672f, 0);
    public Vector3 rightSideSpwanPoint = new Vector3(12.574f, -2.2666f, 0);
    public int maxBananaCount = 5;

    public static int bananaCount = 0;
    // Use this for initialization
    void Start()
    {
        ballonSpawner.ballonCount++;
        spawnBanana();
    }

    void spawnBanana()
    {
        float bananaDiff = 3.1f;
        float toadYpos = 2.1564f;
        bool toadGoDown = false;
        // Banana i sits at x = -6.8075 + 3.1i, from -6.8075 to 5.5925. toadGoDown is toggled
        // before use, so even i drop by 0.9 and y alternates between 1.2564 and 2.1564.
        for (int i = 0; i < 5; i++)
        {
            banana spawnedBanana;
            if (savePoints.currentLevel == 6)
            {
                spawnedBanana = (banana)Instantiate(bananaCristmasPrefab);
            }
            else
            {
                spawnedBanana = (banana)Instantiate(bananaPrefab);
            }
            spawnedBanana.isStatic = true;
            toadGoDown = !toadGoDown;

            if (spawnedBanana.isStatic)
            {
                Vector3 newPos = spawnedBanana.transform.position;
                newPos.x = -6.8075f + (bananaDiff * i);
                newPos.y = toadYpos;

                if (toadGoDown)
                {
                    newPos.y -= 0.9f;
                }
                spawnedBanana.transform.position = newPos;
            }
            else
            {
                spawnedBanana.direction = 1;
                spawnedBanana.transform.position = leftSideSpwanPoint;
            }
        }


    }
}
