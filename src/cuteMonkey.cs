/*
 * Gives each cute monkey a random idle pose and tracks it in cuteMonkeySpawner's shared count,
 * removing it on destroy without going below zero. When two cute monkeys collide, the touched one
 * is shifted right to separate them.
 */
using UnityEngine;

public class cuteMonkey : MonoBehaviour
{
    public Animator animator;
    public bool isFlying;
    float forcevalue;
    Rigidbody rigidbody;
    public int direction = 1;
    int dirctionValue = -1;
    public bool isDirectionChangeInWait;
    float AngleDrag;
    public GameObject jetPackPrefab;

    float vertExtent;
    float horzExtent;

    public bool landedOutsideOfScreen;

    public bool isMonekeyGotBanana;
    public bool isMonekeyCaught;

    float lastTimeJumped;

    bool isreplacing;

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "cuteMonkey")
        {
            cuteMonkey monkeyinContact = collision.gameObject.GetComponent<cuteMonkey>();
            if (!isreplacing && !monkeyinContact.isreplacing)
            {
                monkeyinContact.isreplacing = true;

                Vector3 pos = collision.gameObject.transform.position;
                // The shift is 2 or 3 units, because the int Random.Range excludes 4.
                pos.x = pos.x + Random.Range(2, 4);
                collision.gameObject.transform.position = pos;
                monkeyinContact.isreplacing = false;
            }
        }
    }

    Rigidbody rb;
    // Use this for initialization
    void Start()
    {

        animator = GetComponent<Animator>();

        // Pose value from 1 to 5 for the animator.
        int animPos = Random.Range(1, 6);

        animator.SetInteger("animState4CuteMonkey", animPos);
        cuteMonkeySpawner.cuteMonkeyCount++;
    }

    void OnDestroy()
    {
        if (cuteMonkeySpawner.cuteMonkeyCount > 0)
        {
            cuteMonkeySpawner.cuteMonkeyCount--;
        }
    }

}
