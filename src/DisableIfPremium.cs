/*
 * In DEMO_MC_PREMIUM builds, disables a Button on the same object so it ignores clicks; in other
 * builds, disables only this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableIfPremium : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    if (TGBuildConfig.BUILD_TYPE == TGBuildType.DEMO_MC_PREMIUM)
	    {
	        if (GetComponent<Button>() != null)
	        {
	            GetComponent<Button>().enabled = false;
	        }
	    } else
	    {
	        this.enabled = false;
	    }
	}

}
