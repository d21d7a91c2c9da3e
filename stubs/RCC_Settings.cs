// Stand-in for the car controller package's settings asset (outside code): the steering flags
// that Controlsetting sets, in the one asset that Resources.Load("RCCAssets/RCC_Settings") gives.
using UnityEngine;

public class RCC_Settings : ScriptableObject
{
    static RCC_Settings instance;
    public static RCC_Settings Instance => instance ??= Resources.Load("RCCAssets/RCC_Settings") as RCC_Settings;

    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}
