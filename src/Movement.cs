/*
 * Moves the object by fixed per-frame steps from the W, A, S and D keys and pushes it back inside
 * bounds of about ±18.5 by ±13.5.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // A timeScale of 0 does not stop Update, so the pause flag must be checked here.
        if (PauseMenu.GameIsPaused)
        {
            return;
        }

        // Every key block below runs on its own, so steps add up. With A, D and W held, this step
        // and three diagonal steps sum to a net (0, 0.04), straight up.
        if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.W))
        {
            gameObject.transform.Translate(0.02f, -0.02f, 0f);
        }
        if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.S))
        {
            gameObject.transform.Translate(0.02f, 0.02f, 0f);
        }
        // Holding A and W moves (-0.02, 0.02) here and again in the W block. A diagonal therefore
        // travels 0.04 per axis per frame, against 0.05 for a single key.
        if (Input.GetKey(KeyCode.A))
        {
            if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.W))
            {
                gameObject.transform.Translate(-0.02f, 0.02f, 0f);
            }
            else if (Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.S))
            {
                gameObject.transform.Translate(-0.02f, -0.02f, 0f);

            }
            else
            {
                gameObject.transform.Translate(-0.05f, 0f, 0f);
            }
            // Near the left edge, the object is pushed back 0.05 after its step. Translate moves
            // along local axes, while this check reads world position.
            if (gameObject.transform.position.x - 0.05 < -18.5)
            {
                gameObject.transform.Translate(0.05f, 0f, 0f);
            }
        }
        if (Input.GetKey(KeyCode.D))
        {
            if (Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.W))
            {
                gameObject.transform.Translate(0.02f, 0.02f, 0f);
            }
            else if (Input.GetKey(KeyCode.D) && Input.GetKey(KeyCode.S))
            {
                gameObject.transform.Translate(0.02f, -0.02f, 0f);
            }
            else
            {
                gameObject.transform.Translate(0.05f, 0f, 0f);
            }
            if (gameObject.transform.position.x + 0.05 > 18.5)
            {
                gameObject.transform.Translate(-0.05f, 0f, 0f);
            }

        }
        if (Input.GetKey(KeyCode.S))
        {
            if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.A))
            {
                gameObject.transform.Translate(-0.02f, -0.02f, 0f);
            }
            else if (Input.GetKey(KeyCode.S) && Input.GetKey(KeyCode.D))
            {
                gameObject.transform.Translate(0.02f, -0.02f, 0f);
            }
            else
            {
                gameObject.transform.Translate(0f, -0.05f, 0f);
            }
            // Applies the same push-back at the bottom edge, -13.5.
            if (gameObject.transform.position.y - 0.05 < -13.5)
            {
                gameObject.transform.Translate(0f, 0.05f, 0f);
            }
        }
        if (Input.GetKey(KeyCode.W))
        {
            if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.A))
            {
                gameObject.transform.Translate(-0.02f, 0.02f, 0f);
            }
            else if (Input.GetKey(KeyCode.W) && Input.GetKey(KeyCode.D))
            {
                gameObject.transform.Translate(0.02f, 0.02f, 0f);
            }
            else
            {
                gameObject.transform.Translate(0f, 0.05f, 0f);
            }
            if (gameObject.transform.position.y + 0.05 > 13.5)
            {
                gameObject.transform.Translate(0f, -0.05f, 0f);
            }
        }
    }
}
