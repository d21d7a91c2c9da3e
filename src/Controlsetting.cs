/*
 * Switches the car's steering input between steering wheel, accelerometer and on-screen buttons,
 * then closes the settings board.
 */
using UnityEngine;
using UnityEngine.UI;

public class Controlsetting : MonoBehaviour {
    
    public RCC_Settings rcc;
    public RCC_Settings instance;
    public GameObject setting_Board;

	// Use this for initialization
	void Start () {
		
	}
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public RCC_Settings Instance
    {
        // Loads RCC_Settings from Resources on first access and caches it in the public instance
        // field, so a value assigned in the Inspector is used instead.
        get
        {
            // If instance is null, load it as a resource.
            if (instance == null)
                instance = Resources.Load("RCCAssets/RCC_Settings") as RCC_Settings;

            return instance;
        }
    }
    /// <summary>
    /// Each handler leaves at most one of the two steering flags true. The handlers write through
    /// the static RCC_Settings.Instance, not through this component's Instance property.
    /// </summary>
    public void steering()
    {
        RCC_Settings.Instance.useSteeringWheelForSteering = true;
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        setting_Board.SetActive(false);
    }

    public void sensor()
    {
        RCC_Settings.Instance.useAccelerometerForSteering = true;
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        setting_Board.SetActive(false);
    }

    public void btns()
    {
        // With both flags cleared, neither wheel nor accelerometer steering is enabled.
        RCC_Settings.Instance.useSteeringWheelForSteering = false;
        RCC_Settings.Instance.useAccelerometerForSteering = false;
        setting_Board.SetActive(false);

    }
}
