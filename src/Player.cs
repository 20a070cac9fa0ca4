/*
 * Drives a monkey through direction states: 1 walks right, 2 walks left and 3 jumps. Update moves
 * it and turns it back after a short delay once it passes an edge bound. On a timer it also
 * switches to jumping while monkeySpawner's shared jump-slot count has room. startFlying applies
 * the jump force and frees the slot, and the landing in OnCollisionEnter picks the next walk
 * direction. Touching a free banana ends control: the banana is claimed, a jetpack spawns, and the
 * monkey is destroyed three seconds later.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public Animator animator;
    public bool isFlying;
    float forcevalue;
    Rigidbody rigidbody;
    public int direction = 1;
    /// <summary>
    /// Direction that the delayed changeDirection call applies; it is set just before each Invoke.
    /// </summary>
    int dirctionValue = -1;
    /// <summary>
    /// True while a turn is scheduled, so Update schedules only one turn until the monkey nears the
    /// centre again.
    /// </summary>
    public bool isDirectionChangeInWait;
    float AngleDrag;
    public GameObject jetPackPrefab;

    float vertExtent;
    float horzExtent;

    /// <summary>
    /// Set when a landing happens beyond an edge bound; it blocks edge turning until the monkey
    /// walks back within 0.5 of the centre x.
    /// </summary>
    public bool landedOutsideOfScreen;

    public bool isMonekeyGotBanana;
    public bool isMonekeyCaught;




    //flags for box collider size increse to ignore collison with balloon

    float lastTimeJumped;

    public AudioClip[] bananaCaughtAudioArray;
    int bananaCaughtAudioPlayedLastOfIndex;

    public AudioClip monkeyJumpSound;

    /// <summary>
    /// Amounts the box collider grows by on each jump and shrinks by on landing;
    /// boxColliderIncreased keeps each grow paired with one shrink.
    /// </summary>
    float xToIncrease = 0.6f;
    float yToIncrease = 0.2f;
    bool boxColliderIncreased;


    Rigidbody rb;
    // Use this for initialization
    void Start()
    {
        isFlying = false;

        animator = GetComponent<Animator>();
        rigidbody = GetComponent<Rigidbody>();
        vertExtent = Camera.main.camera.orthographicSize;
        // Half the visible width in world units; for example, an orthographic size of 5 at
        // 1920x1080 gives about 8.89.
        horzExtent = vertExtent * Screen.width / Screen.height;
        // Registers the monkey in the shared count that also selects the jump wait time in Update;
        // OnDestroy undoes this.
        monkeySpawner.monkeyCount++;

        // Seeds the jump timer in realtimeSinceStartup seconds; Update compares the absolute gap
        // against it.
        lastTimeJumped = 4;





    }



    void OnDestroy()
    {
        if (monkeySpawner.monkeyCount > 0)
        {
            monkeySpawner.monkeyCount--;
        }
    }


    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "land")
        {
            // Only a landing from a jump counts; contacts with land while walking change nothing.
            if (isFlying && (direction == 3))
            {
                isFlying = false;

                if (boxColliderIncreased)
                {


                    BoxCollider boxColliderToDecrease = GetComponent<BoxCollider>();
                    // Undoes the growth applied in startFlying, returning the collider to its
                    // walking size.
                    Vector3 newSize = new Vector3(boxColliderToDecrease.size.x - xToIncrease, boxColliderToDecrease.size.y - yToIncrease, boxColliderToDecrease.size.z);
                    boxColliderToDecrease.size = newSize;

                    boxColliderIncreased = false;
                }



                // A landing past an edge bound walks the monkey back inward and marks it, so
                // Update's edge turn cannot fire until the monkey reaches the centre.
                if (transform.position.x < -5.2068)
                {
                    landedOutsideOfScreen = true;
                    direction = 1;
                }
                else if (transform.position.x > 3.5332)
                {
                    landedOutsideOfScreen = true;
                    direction = 2;
                }
                else
                {
                    landedOutsideOfScreen = false;
                    // Random.Range(1, 3) on ints yields 1 or 2, giving a random walk direction.
                    direction = Random.Range(1, 3);
                }
            }
        }
        else if (collision.gameObject.tag == "banana")
        {

            banana banana = collision.gameObject.GetComponent<banana>();
            // Claims the banana at most once: a monkey that already holds one, or a banana that
            // another monkey has caught, is skipped.
            if (!isMonekeyCaught && !isMonekeyGotBanana && banana && !banana.isCaught)
            {
                banana.isCaught = true;
                isMonekeyGotBanana = true;


                //play audio
                AudioSource.PlayClipAtPoint(bananaCaughtAudioArray[Random.Range(0, bananaCaughtAudioArray.Length)], banana.transform.position);




                if (animator.GetInteger("AnimState") != 3)
                {
                    animator.SetInteger("AnimState", 3);
                }

                // The collider is disabled so the monkey takes no further collisions during its
                // 3-second exit.
                BoxCollider b = GetComponent<BoxCollider>();
                b.enabled = false;

                Vector3 pos = collision.gameObject.transform.position;
                GameObject jetPack = Instantiate(jetPackPrefab, pos, Quaternion.identity) as GameObject;
                Scoremanager.deadBananaCount++;
                Destroy(collision.gameObject);
                // The monkey and the jetpack both go after 3 seconds; from the next frame, Update
                // stops moving the monkey because of isMonekeyGotBanana.
                Destroy(this.gameObject, 3f);
                Destroy(jetPack, 3f);
            }


        }

    }

    void resetDirectionFlag()
    {
        isDirectionChangeInWait = false;



    }

    public void setAnimatiorStage(int animState)
    {
        print("setAnimatiorStage");
        animator.SetInteger("AnimState", animState);
    }

    /// <summary>
    /// Target of the delayed Invoke from Update; it applies the direction chosen when the turn was
    /// scheduled.
    /// </summary>
    void changeDirection()
    {
        direction = dirctionValue;


    }

    // Update is called once per frame
    void Update()
    {




        // Once a banana is caught, the monkey is left to its exit animation and timed destroy.
        if (isMonekeyGotBanana) { return; }

        // Holding the up key forces a jump without taking a jump slot.
        if (Input.GetKey("up"))
        {
            direction = 3;
        }


        if ((direction == 1) || (direction == 2))
        {
            if (direction == 1)
            {
                float x = transform.position.x;
                // Speed is 1 or 2 units per second, drawn again each frame.
                x += Random.Range(1, 3) * Time.deltaTime;
                transform.position = new Vector3(x, transform.position.y, transform.position.z);
                if (animator.GetInteger("AnimState") != 1)
                {
                    animator.SetInteger("AnimState", 1);
                }



                //Scale Enemy when they move towards right side

                transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (direction == 2)
            {
                float x = transform.position.x;
                x -= Random.Range(1, 3) * Time.deltaTime;
                transform.position = new Vector3(x, transform.position.y, transform.position.z);
                if (animator.GetInteger("AnimState") != 1)
                {
                    animator.SetInteger("AnimState", 1);
                }
                // A negative x scale mirrors the sprite so it faces left.
                transform.localScale = new Vector3(-1f, 1f, 1f);

            }

            // Distance from the centre line at x = -0.47468; within 0.5 of it, both turn flags
            // reset so the next edge can schedule a turn.
            float diff = Mathf.Abs(transform.position.x - -0.47468f);

            if (diff <= 0.5f)
            {
                if (isDirectionChangeInWait)
                {

                    isDirectionChangeInWait = false;
                }
                if (landedOutsideOfScreen)
                {

                    landedOutsideOfScreen = false;

                }
            }



            if ((!landedOutsideOfScreen) && (!isDirectionChangeInWait))
            {
                if (transform.position.x < -5.2068)
                {

                    // Turns right after 1.0 or 1.1 seconds; the flag stops the turn from being
                    // rescheduled every frame in the meantime.
                    float time = Random.Range(10, 12) / 10f;
                    isDirectionChangeInWait = true;

                    dirctionValue = 1;
                    Invoke("changeDirection", time);
                }

            }

            if ((!landedOutsideOfScreen) && (!isDirectionChangeInWait))
            {
                if (transform.position.x > 3.5332)
                {

                    // Turns left after 1.0 to 1.7 seconds, in steps of a tenth.
                    float time = Random.Range(10, 18) / 10f;
                    isDirectionChangeInWait = true;

                    dirctionValue = 2;
                    Invoke("changeDirection", time);
                }

            }


            float diffLastTime = Mathf.Abs(lastTimeJumped - Time.realtimeSinceStartup);
            int waitTime;
            // With fewer than 5 monkeys the wait is 3 or 4 seconds, otherwise 10 to 29 seconds,
            // redrawn each frame.
            if (monkeySpawner.monkeyCount < 5)
            {
                waitTime = Random.Range(3, 5);
            }
            else
            {
                waitTime = Random.Range(10, 30);
            }
            if (diffLastTime > waitTime)
            {


                if (transform.position.x > -5.2068)
                {
                    if (transform.position.x < 3.5332)
                    {
                        // Jumps only between the edge bounds and while the shared jump-stage count
                        // is under its maximum; the slot is taken here and freed in startFlying.
                        if (monkeySpawner.maxMonekyOnJumpStage > monkeySpawner.monekyOnJumpingStageCount)
                        {
                            direction = 3;
                            monkeySpawner.monekyOnJumpingStageCount++;
                            lastTimeJumped = Time.realtimeSinceStartup;

                        }

                    }
                }
            }


        }
        else if (direction == 3)
        {
            // Clears the turn flag, so after landing the edge check can schedule a new turn.
            isDirectionChangeInWait = false;
            if (!isFlying)
            {
                // Sets the jump animation each frame until isFlying becomes true.
                animator.SetInteger("AnimState", 2);//Starting Jumping

            }

        }

    }

    /// <summary>
    /// Starts the jump: grows the collider once, applies a random sideways push and an upward force
    /// of 510 to 649, plays the jump sound and releases a jump slot.
    /// </summary>
    void startFlying()
    {
        if (!boxColliderIncreased)
        {
            BoxCollider boxColliderToIncrease = GetComponent<BoxCollider>();
            Vector3 newSize = new Vector3(boxColliderToIncrease.size.x + xToIncrease, boxColliderToIncrease.size.y + yToIncrease, boxColliderToIncrease.size.z);
            boxColliderToIncrease.size = newSize;

            boxColliderIncreased = true;
        }

        isFlying = true;
        // About 48% of jumps (directionRoll below zero) push right by 50 to 54. The rest push left.
        float directionRoll = Random.Range(-6f, 6.5f);
        if (0f > directionRoll)
        {
            AngleDrag = Random.Range(50, 55);
        }
        else
        {
            AngleDrag = Random.Range(-50, -100);
        }
        forcevalue = Random.Range(510, 650);
        rigidbody.AddForce(Vector3.right * AngleDrag);
        rigidbody.AddForce(Vector3.up * forcevalue);

        AudioSource.PlayClipAtPoint(monkeyJumpSound, transform.position);

        // Guarded because a jump forced by the up key took no slot.
        if (monkeySpawner.monekyOnJumpingStageCount >= 1)
        {
            monkeySpawner.monekyOnJumpingStageCount--;
        }

    }

}
