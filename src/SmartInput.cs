using System;
using UnityEngine;

/// <summary>
/// Finds the topmost 2D collider under the cursor by sorting layer and order, then sends it hover
/// and click messages.
/// </summary>
public class SmartInput : MonoBehaviour
{
    /// <summary>
    /// Only 10 overlapping colliders fit. OverlapPointNonAlloc drops any extra hits.
    /// </summary>
    Collider2D[] Hits = new Collider2D[10];

    void Update1()
    {
        // Find what is under the cursor
        Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        int count = Physics2D.OverlapPointNonAlloc(new Vector2(position.x, position.y), Hits);
        if (count == 0) return;

        // Ignore Z coordinate, only sorting layers and orders inside them
        Collider2D topObject = null;
        uint max = 0;

        for (int i = 0; i < count; ++i)
        {
            Collider2D col = Hits[i];

            // There is no difference which object to get because we use only renderer values
            SpriteRenderer sr = col.GetComponent<SpriteRenderer>();

            // We need only lower 2 bytes for each
            uint objectOrder = (uint)(sr.sortingOrder - short.MinValue);

            uint objectLayer;

            // Layer ID 1 ranks lowest, then 0, then 2. Any other ID throws.
            if (sr.sortingLayerID == 0) objectLayer = 1;
            else if (sr.sortingLayerID == 1) objectLayer = 0;
            else if (sr.sortingLayerID == 2) objectLayer = 2;
            else throw new Exception("You updated sorting layers but forgot to update this code!");

            // One byte is enough for sorting layer, but we use two for unification
            objectLayer *= ushort.MaxValue;

            // Layer outranks order. Rank 1 with sortingOrder 0 gives 65535 + 32768 = 98303.
            uint weight = objectLayer + objectOrder;

            // With equal weights, the later hit wins.
            if (weight >= max)
            {
                max = weight; topObject = col;
            }
        }

        if (Input.GetMouseButtonDown(0)) topObject.SendMessage("OnLeftDown", SendMessageOptions.DontRequireReceiver);
        if (Input.GetMouseButton(0)) topObject.SendMessage("OnLeftHoverDown", SendMessageOptions.DontRequireReceiver);

        topObject.SendMessage("OnHover", SendMessageOptions.DontRequireReceiver);
    }
}
