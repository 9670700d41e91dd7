/*
 * Holds only a public text reference for other code to read, with no behaviour of its own.
 */
using UnityEngine;

public class Stone : MonoBehaviour
{

    public GameObject text;
}
