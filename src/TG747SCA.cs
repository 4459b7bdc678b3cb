using UnityEngine;

/// <summary>
/// Start is empty, so this component has no runtime effect.
/// </summary>
public class TG747sca : MonoBehaviour {
	// Use this for initialization
	void Start () {
	        
	}
}
