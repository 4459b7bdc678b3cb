/*
 * Deactivates its whole GameObject at start when the build type is DEMO_MC_PREMIUM.
 */
using UnityEngine;

public class HideIfPremium : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (TGBuildConfig.BUILD_TYPE == TGBuildType.DEMO_MC_PREMIUM)
        {
            gameObject.SetActive(false);
        }
    }
}
