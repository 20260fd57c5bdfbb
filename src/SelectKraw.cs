/*
 * Swaps sprites on hover and changes the GameManager phase on click. Outside the ending, hover
 * always swaps the sprite and a click leads to "MG1". In the ending, nothing reacts until the
 * parent's Ending reports reachedPos. The pokal object then rescales and reskins pBG and leads to
 * "Fin", while others lead to "MG1".
 */
using UnityEngine;

public class SelectKraw : MonoBehaviour {

    public Sprite selected;
    public Vector2 pScaleSelected;
    public Vector2 kScaleSelected;

    public Sprite notSelected;
    public Vector2 pScaleNotSelected;
    public Vector2 kScaleNotSelected;

    public GameManager gm;

    public bool ending;
    public bool pokal;

    public GameObject pBG;

    /// <summary>
    /// Runs every frame the cursor is over this collider, so the click check below only sees clicks
    /// on this object. Hover swaps the sprite of a non-pokal ending object only when it is named
    /// "Krawatte_1x", but any such object handles clicks.
    /// </summary>
    void OnMouseOver()
    {
        if (ending)
        {
            if (pokal)
            {
                if (transform.parent.GetComponent<Ending>().reachedPos)
                {
                    pBG.transform.localScale = pScaleSelected;
                    pBG.GetComponent<SpriteRenderer>().sprite = selected;
                }
            }
            else if (transform.parent.GetComponent<Ending>().reachedPos && gameObject.name=="Krawatte_1x")
            {
                    GetComponent<SpriteRenderer>().sprite = selected;
            }
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = selected;
        }

        if (Input.GetKeyDown(KeyCode.Mouse0))
        {
            if (!ending)
            {
                gm.ChangePhase("MG1");
            }
            else
            {
                if (transform.parent.GetComponent<Ending>().reachedPos)
                {
                    if (!pokal)
                    {
                        gm.ChangePhase("MG1");
                    }
                    else
                    {
                        gm.ChangePhase("Fin");
                    }
                }
            }
        }
    }
    /// <summary>
    /// Restores the not-selected look under the same reachedPos rule as hovering, but without the
    /// name check.
    /// </summary>
    void OnMouseExit()
    {
        if (ending)
        {
            if (pokal)
            {
                if (transform.parent.GetComponent<Ending>().reachedPos)
                {
                    pBG.transform.localScale = pScaleNotSelected;
                    pBG.GetComponent<SpriteRenderer>().sprite = notSelected;
                }
            }
            else if (transform.parent.GetComponent<Ending>().reachedPos)
            {
                GetComponent<SpriteRenderer>().sprite = notSelected;
            }
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = notSelected;
        }
    }
}
