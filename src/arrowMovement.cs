/*
 * Flies along its local right axis at 5 units per second. It removes itself after 60 seconds or on
 * entering any trigger, and credits 1 through updateResources on Sheep or Cat hits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class arrowMovement : MonoBehaviour
{
    private void Awake()
    {
        StartCoroutine(distroyArrow());
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = transform.position + transform.right * 5f * Time.deltaTime;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Destroy takes effect at the end of the frame, so the tag checks below still run.
        Destroy(gameObject);

        if (collision.gameObject.tag == "Sheep")
        {
            collision.GetComponent<updateResources>().updateResource(1);
        }
        else if(collision.gameObject.tag == "Cat")
        {
            collision.GetComponent<updateResources>().updateResource(1);
        }
    }

    IEnumerator distroyArrow()
    {
        yield return new WaitForSeconds(60);
        Destroy(gameObject);
    }
}
