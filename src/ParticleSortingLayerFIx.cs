using UnityEngine;

public class ParticleSortingLayerFIx : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // Puts the particles in the "Player" layer, one order behind renderers at order zero.
        particleSystem.renderer.sortingLayerName = "Player";
        particleSystem.renderer.sortingOrder = -1;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
