/*
 * Turns player taps into game actions. Each frame while playScript.gameResumed is true,
 * InputHandler takes a left mouse press or the start of the first touch. It plays the next punch
 * clip at the tapped world point, then raycasts from the pointer and acts on the tag of the first
 * collider hit. Hits add score or balls, end the game through Scoremanager's static flags, or
 * grant a banana, and most of them destroy the hit object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TouchHandeler : MonoBehaviour
{
    public GameObject scoreTextEffectPrefab;
    public GameObject Theball;
    public GameObject heavyBall;
    public banana bananaPrefab;
    public banana bananaCristmasPrefab;
    public AudioClip monkeyKillSound;
    public AudioClip cuteMonkeyKillSound;
    public AudioClip extrapickUpSound;
    public AudioClip extraLivePickUpSound;

    public AudioClip[] punchAudioArray;
    /// <summary>
    /// Index of the next punch clip; it walks through punchAudioArray and wraps back to zero.
    /// </summary>
    int punchAudioPlayedLastOfIndex;
    ballManager ballManagerT;

       
    public GameObject bonusnotifier;
    
    Text bonusnotifierTxt;
    RectTransform bonusnotifierRect;
    
    private Ray ray;
    private RaycastHit hit;

    Vector3 bonusnotifiertxtSize;

    void Start()
    {
        bonusnotifiertxtSize = bonusnotifier.transform.localScale;
        

        punchAudioPlayedLastOfIndex = 0;
        ballManagerT = FindObjectOfType<ballManager>();
    }


    void Update()
    {
        InputHandler();
    }

    void InputHandler()
    {
        // No tap counts while the game is paused or over.
        if (!playScript.gameResumed)
        {
            return;
        }
        
        
        Vector3 tapPos = new Vector3(0, 0, 0);
        bool tapped = false;
        //Inputs is being handeled here for both mouse clicks in unity or touch input
        if (Input.GetMouseButtonDown(0)) // if left button pressed...
        {
            tapPos = Input.mousePosition;
            tapped = true;
        }
        else if (Input.touchCount > 0)
        {  
            // Only the Began phase counts, so holding a finger down gives one tap, not one per
            // frame.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                tapPos = Input.GetTouch(0).position;
                tapped = true;
            }
        }

        if (tapped)//if   user TAP 
        {
            Vector3 tapWorldpos = Camera.main.ScreenToWorldPoint(tapPos);

            // Sounds here play only while the AudioListener is not paused.
            if (!AudioListener.pause)
            {
                AudioSource.PlayClipAtPoint(punchAudioArray[punchAudioPlayedLastOfIndex], tapWorldpos);
            }


            punchAudioPlayedLastOfIndex += 1;

            // Wraps after the last clip, so with three clips the order is 0, 1, 2, 0.
            if (punchAudioPlayedLastOfIndex > (punchAudioArray.Length - 1))
            {
                punchAudioPlayedLastOfIndex = 0;
            }




            //Below are cariuos collider Events On user touh Example the monkey and heavy ball was destroyed
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {
                var hitTag = hit.transform.tag;
                var hitobject = hit.transform;

                if (hitTag == "monkeyAngrey")
                {
                    Player monkey1 = hitobject.GetComponent<Player>();
                    // An angry monkey counts only while it is flying and not yet carrying a
                    // banana.
                    if (monkey1.isFlying && !monkey1.isMonekeyGotBanana)
                    {
                        monkey1.isMonekeyCaught = true;

                        BoxCollider cldr = hitobject.GetComponent<BoxCollider>();
                        // Disabling the collider stops later taps from hitting the dying monkey
                        // again. AnimState is then set to -1, and the object is removed after five
                        // seconds.
                        cldr.enabled = false;
                        monkey1.animator.SetInteger("AnimState", -1);
                        Destroy(hit.transform.gameObject, 5f);

                        if (!AudioListener.pause)
                        {
                            AudioSource.PlayClipAtPoint(monkeyKillSound, hit.transform.position);
                        }


                       Scoremanager.killedMonkeyCount += 1;
                        // Each caught monkey is worth 100 points, shown by a popup that lasts two
                        // seconds.
                        Scoremanager.Score += 100;

                         GameObject scoreTextEffectObj = (GameObject)Instantiate(scoreTextEffectPrefab, hitobject.transform.position, hitobject.transform.rotation);
                        Destroy(scoreTextEffectObj, 2);
                    }
                }


                else if (hitTag == "cuteMonkey")
                {
                  
                    if (!AudioListener.pause)
                    {
                        AudioSource.PlayClipAtPoint(cuteMonkeyKillSound, hit.transform.position);
                    }

                    // Tapping a cute monkey ends the game at once; Scoremanager.Update picks this
                    // up on its next frame.
                    Scoremanager.isGameEnded = true;
                    Scoremanager.isGameEndedByCutemonkeyKill = true;
                    Destroy(hit.transform.gameObject);
                }
                else if (hitTag == "ballon")
                {
                    ballon ballonm = hitobject.GetComponent<ballon>();
                    // A balloon ends the game only when its isCaught flag is set.
                    if (ballonm.isCaught)
                    { 
                        if (!AudioListener.pause)
                        {
                            AudioSource.PlayClipAtPoint(cuteMonkeyKillSound, hit.transform.position);
                        }

                        Scoremanager.isGameEnded = true;
                        Scoremanager.isGameEndedByCutemonkeyKill = true;
                        Destroy(hit.transform.gameObject);
                    }
                }
            else if (hitTag == "scoreCoin200")
                {
                    // Shows a notice through LerpOnSpacebarScript and adds 500 points.
                    LerpOnSpacebarScript.bonusnotifierTxt.text = "Bonus 500 Score Added";
                    LerpOnSpacebarScript.startLerpingFlag = true;
                    Scoremanager.Score += 500;
                    Destroy(hit.transform.gameObject);
                   AudioSource.PlayClipAtPoint(extrapickUpSound, hit.transform.position);
                }
                else if (hitTag == "ballCoin10")
                {
                    // Together these two lines add eleven balls.
                    Scoremanager.ballCount += 1;
                    Scoremanager.ballCount += 10;
                    Destroy(hit.transform.gameObject);
                }
                else if (hitTag == "shooterIcon")
                {
                    Destroy(hit.transform.gameObject);
                }
                else if (hitTag == "heavyBall")
                {
                    Destroy(hit.transform.gameObject);
                }
                else if (hitTag == "extraBananaLife")
                {
                    LerpOnSpacebarScript.bonusnotifierTxt.text = "Bonus Banana Life Added";
                    LerpOnSpacebarScript.startLerpingFlag = true;
                    banana bnana;
                    // Level 6 uses the Christmas banana prefab.
                    if (savePoints.currentLevel == 6)
                    {
                         bnana = (banana)Instantiate(bananaCristmasPrefab);
                    }
                    else
                    {
                         bnana = (banana)Instantiate(bananaPrefab);
                    }
                    
                    Vector3 bnanaPos = bnana.transform.position; 
                    // The new banana is placed at a fixed point, and its own Start adds it to
                    // bananaSpawner.bananaCount.
                    bnanaPos.x = -3.7075f;
                    bnanaPos.y = 2.1564f;
                    bnana.transform.position = bnanaPos;

                    Destroy(hit.transform.gameObject);
                   // Destroy takes effect at the end of the frame, so hit.transform.position can
                   // still be read here.
                   AudioSource.PlayClipAtPoint(extraLivePickUpSound, hit.transform.position);
                }

            }

        }

    }
}
