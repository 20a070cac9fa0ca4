using UnityEngine;
using UnityEngine.UI;

public class audioBtnSpriteSetter : MonoBehaviour
{
    public Button btn;
    public Sprite mute;
    public Sprite unMute;
    // Use this for initialization
    void Start()
    {
        Image btnImg = btn.GetComponent<Image>();
        // Sprite follows AudioListener.pause, but only once at Start. Later mute changes are not
        // shown.
        if (AudioListener.pause == false)
        {
            btnImg.sprite = unMute;
        }
        else
        {
            btnImg.sprite = mute;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
