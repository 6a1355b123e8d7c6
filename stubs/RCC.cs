// Stand-in for the car-controller asset (RCC): the members the scripts use. Driving physics is not
// rebuilt: speed is a plain value that the host sets.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float speed;
    public bool canControl = true;
}

public class RCC_Camera : MonoBehaviour { }

public class RCC_Settings
{
    public static RCC_Settings instance = new RCC_Settings();
    public bool useSharedAudioSources = true;
}
