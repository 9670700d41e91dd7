using UnityEngine;

/// <summary>
/// Has no behaviour; traps are driven by spriteInfo.
/// </summary>
public class setTrap : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
