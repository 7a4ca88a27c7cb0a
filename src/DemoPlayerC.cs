/*
 * Keyboard controller for a 2D rigidbody: A and D set horizontal speed, Space jumps when grounded,
 * and S with Space drops through the floor. isJumping is shared with DemoDownCollider, which
 * clears it on landing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DemoPlayerC : MonoBehaviour
{
    [SerializeField]
    private float JumpTime;
    [SerializeField]
    private float MaxJumpForce;
    [SerializeField]
    private float MaxMoveSpeed;
    [SerializeField]
    private GameObject DownCollider;
    private Rigidbody2D rigidbody;
    public bool isJumping;
    private bool isThrought;
    void Start()
    {
        rigidbody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        MoveCheck();
        // Runs before the jump test. JumpDown sets isJumping before its first yield, so S+Space
        // does not also start a jump in the same frame.
        JumpDownCheck();
        if (!isJumping)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                StartCoroutine(Jumping());
            }
        }

    }

    private void MoveCheck()
    {
        bool left = Input.GetKey(KeyCode.A);
        bool right = Input.GetKey(KeyCode.D);
        Vector2 targetSpeed = rigidbody.velocity;
        // With neither key or both keys held, the current horizontal velocity is kept, so the body
        // is not braked here.
        if (left && !right)
        {
            targetSpeed.x = -MaxMoveSpeed;
        }
        else if(!left && right)
        {
            targetSpeed.x = MaxMoveSpeed;
        }
        rigidbody.velocity = targetSpeed;
    }

    private IEnumerator Jumping()
    {
        isJumping = true;
        float timeCount = 0;
        Vector2 targetSpeed = rigidbody.velocity;
        // Upward speed is set once, and physics acts on it until JumpTime seconds pass; then
        // vertical speed is cut to zero.
        rigidbody.velocity = new Vector2(targetSpeed.x, MaxJumpForce);
        while (timeCount < JumpTime)
        {
            timeCount += Time.deltaTime;
            yield return null;
        }
        rigidbody.velocity = new Vector2(rigidbody.velocity.x, 0);
    }

    private void JumpDownCheck()
    {
        if(!isJumping)
        {
            if (Input.GetKey(KeyCode.S) && Input.GetKeyDown(KeyCode.Space))
            {
                StartCoroutine(JumpDown());
            }
        }
    }

    private IEnumerator JumpDown()
    {
        DownCollider.SetActive(false);
        // Reset so an old trigger exit cannot end this drop early. The collider comes back once
        // the player leaves a floor trigger.
        isThrought = false;
        isJumping = true;
        while (!isThrought)
        {
            yield return new WaitForEndOfFrame();
        }
        DownCollider.SetActive(true);
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "floor")
        {
            Debug.Log("setThrought");
            isThrought = true;
        }
    }
}
