/*
 * Grounding sensor for DemoPlayerC: touching a floor-tagged collider clears isJumping so the
 * player may jump again, and leaving it sets the flag.
 */
using UnityEngine;

public class DemoDownCollider : MonoBehaviour
{
    [SerializeField]
    private DemoPlayerC playerC;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "floor")
        {
            playerC.isJumping = false;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "floor")
        {
            playerC.isJumping = true;
        }
    }
}
