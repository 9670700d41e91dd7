using UnityEngine;

/// <summary>
/// Keeps attack true from the "Sword Swing 1" state until the animator returns to "idle".
/// </summary>
public class Collect : MonoBehaviour
{
    bool attack;
    Animator animator;
    bool hitBerryBush;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // State names must match the Animator states exactly.
        if (animator.GetCurrentAnimatorStateInfo(0).IsName("Sword Swing 1"))
        {
            attack = true;
        }

        if (animator.GetCurrentAnimatorStateInfo(0).IsName("idle"))
        {
            attack = false;
        }

        if(attack == true && hitBerryBush == true)
        {
            Debug.Log("is attacking berry bush");
        }
    }
}
