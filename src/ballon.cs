/*
 * Moves a balloon each frame: sideways at 2 units per second according to its direction, and
 * upward, faster once it is caught. It is caught the first time a cuteMonkey-tagged body separates
 * from it, which also resizes its collider, destroys that body and switches its animation. Above a
 * fixed height it is destroyed after 3 seconds, and OnDestroy lowers ballonSpawner's shared count.
 */
using UnityEngine;

public class ballon : MonoBehaviour
{
    /// <summary>
    /// 1 moves right, 2 moves left and 3 keeps x; ballonSpawner assigns a value from 1 to 3.
    /// </summary>
    public int direction = 0;

    public Animator animator;
    public bool isCaught;
    Vector3 position;
    // Use this for initialization
    void Start()
    {
        animator = GetComponent<Animator>();
         position = transform.position;
    }


    float t = 0;
    bool xFlag;

    /// <summary>
    /// Alternative motion: x swings as 0.8 times the cosine of elapsed time while y rises, working
    /// on the position stored in Start.
    /// </summary>
    void Update1()
    {

        position.x = 0.8f * Mathf.Cos(t);
        if (!isCaught)
        {
            position.y += Random.Range(1, 2) * Time.deltaTime;
        }
        else position.y += Random.Range(2, 4) * Time.deltaTime;

        t += Time.deltaTime;

        transform.position = position;
    }


    // Update is called once per frame
    void Update()
    {

        float x = transform.position.x;
        float y = transform.position.y;
        if (direction == 1)
        {
            x += 2 * Time.deltaTime;
        }
        else if (direction == 2)
        {
            x -= 2 * Time.deltaTime;
        }
        else if (direction == 3)
        {

            x = transform.position.x;
        }
        if (!isCaught)
        {
            // Random.Range(1, 2) on ints yields 1, so a free balloon rises 1 unit per second,
            // while a caught one rises 2 or 3.
            y += Random.Range(1, 2) * Time.deltaTime;
        }
        else
        {
            y += Random.Range(2, 4) * Time.deltaTime;
        }

        transform.position = new Vector3(x, y, transform.position.z);

        if (transform.position.y > 5.9638)
        {

            Destroy(this.gameObject,3);
        }
    }

    // Leaves the spawner's count, without going below zero.
    void OnDestroy()
    {
        if (ballonSpawner.ballonCount > 0)
        {
            ballonSpawner.ballonCount--;
        }
    }

    void OnCollisionExit(Collision collision)
    {
       
        if (collision.gameObject.tag == "cuteMonkey")
        {
            if (!isCaught)
            {
                // isCaught makes this block run once per balloon and speeds up its rise.
                isCaught = true;

                //changeting the box collider size of the balloon
                BoxCollider boxCollider = this.gameObject.GetComponent<BoxCollider>();
                Vector2 newSize = new Vector2(1.06f, 1.15f);
                boxCollider.size = newSize;
                Vector2 newoffSet = new Vector2(0.18f, -0.34f);
                boxCollider.center = newoffSet;
                Destroy(collision.gameObject);

                // Level 6 uses animation stage 2; all other levels use stage 1.
                if (savePoints.currentLevel == 6)
                {
                    animator.SetInteger("ballonAnimStage", 2);//changing the animation stage of the balloon to 2.
                }
                else
                {
                    animator.SetInteger("ballonAnimStage", 1);//changing the animation stage of the balloon to 1.
                }
            }
        }
    }
}
