/*
 * A banana that sways left and right and counts itself in bananaSpawner.bananaCount while it
 * exists. Destroying the last one ends the game through Scoremanager.isGameEnded.
 */
using UnityEngine;

public class banana : MonoBehaviour
{
    public float StartY;
    public bool isCaught;
        public bool isStatic;
    public float Durationtime=1;
    public float MovingSpeed=0.5f;
    public int direction=1;

    void Start ()
    {
        StartY = transform.position.y;

        bananaSpawner.bananaCount += 1;
    }
    void OnDestroy()
    {
        bananaSpawner.bananaCount -= 1;

        // Every removal of a banana runs OnDestroy, so the count falls however the banana is
        // destroyed.
        if (bananaSpawner.bananaCount <= 0)
        {
            Scoremanager.isGameEnded = true;
        }

    }
    void destroyIt()
    {
        Destroy(gameObject);
    }

    void Update ()
    {

        // The new height j is rebuilt each frame from StartY and Time.deltaTime.
        float j = StartY + (Mathf.Cos(Time.deltaTime / Durationtime*2) + StartY) / 4;

        // Direction 1 moves right and direction 2 moves left. Crossing -7 or 7.6677 on x turns the
        // banana, and its x scale flips to face the way it moves.
        if (transform.position.x < -7)
        {
            direction = 1;
        }
        if (transform.position.x > 7.6677)
        {
            direction = 2;
        }
        if(direction==1)
        {
            transform.position = new Vector3(transform.position.x + MovingSpeed * Time.deltaTime, j, transform.position.z);
            transform.localScale = new Vector3(1, 1, 1);
        } 
         if(direction==2)
        {
            transform.position = new Vector3(transform.position.x - MovingSpeed * Time.deltaTime, j, transform.position.z);
            transform.localScale = new Vector3(-1, 1, 1);
        }
     
    }
    void CreatePosition()
    {
        transform.position = new Vector3(12, 0, transform.position.z);
    }
    void destroyTheObject()
    {
        Destroy(gameObject);
    }
}
