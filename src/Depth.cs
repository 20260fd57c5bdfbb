/*
 * Sets this SpriteRenderer's sortingOrder from a Y position so that sprites lower on screen draw
 * in front. The Y comes from this transform, or from its parent when fromParent is set. Movable
 * objects recompute the order every frame, in the editor too. For nonMoveable objects the order is
 * set once in Start, and in play mode Update then disables the component.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(SpriteRenderer))]
public class Depth : MonoBehaviour
{
    public float offsetY;
    public bool fromParent;
    public bool nonMoveable;

    private SpriteRenderer cachedSpriteRenderer;

    private void Start()
    {
        cachedSpriteRenderer = GetComponent<SpriteRenderer>();
        gameObject.GetComponent<Depth>().enabled = true;
        if (nonMoveable)
        {
            if (!fromParent)
            {
                // The order is minus the rounded hundredfold of Y plus offsetY: y 1.234 gives
                // -123, while y 0.5 gives -50 and draws over it.
                cachedSpriteRenderer.sortingOrder = -Mathf.RoundToInt((this.transform.position.y + offsetY) * 100);
            }
            else
            {
                cachedSpriteRenderer.sortingOrder = -Mathf.RoundToInt((this.transform.parent.position.y + offsetY) * 100);
            }
        }
    }

    private void Update()
    {
        if (!nonMoveable)
        {
            if (!fromParent)
            {
                cachedSpriteRenderer.sortingOrder = -Mathf.RoundToInt((this.transform.position.y + offsetY) * 100);
            }
            else
            {
                cachedSpriteRenderer.sortingOrder = -Mathf.RoundToInt((this.transform.parent.position.y + offsetY) * 100);
            }
        }
        else
        {
            if (Application.isPlaying)
            {
                gameObject.GetComponent<Depth>().enabled = false;
            }
        }
    }
}
