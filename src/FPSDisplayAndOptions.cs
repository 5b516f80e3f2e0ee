using UnityEngine;

public class FPSDisplayAndOptions : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
		// Caps the frame rate at 30; vSync must be 0 or targetFrameRate is ignored.
		Application.targetFrameRate = 30;
        QualitySettings.vSyncCount = 0;
    }
}
