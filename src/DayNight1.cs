using UnityEngine;

/// <summary>
/// Empty behaviour; it keeps no state and does nothing per frame.
/// </summary>
public class DayNight1 : MonoBehaviour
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
