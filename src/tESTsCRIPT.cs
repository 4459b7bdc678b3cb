using UnityEngine;
using TMPro;

public class tESTsCRIPT : MonoBehaviour
{
    public TextMeshProUGUI textt;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Shows the current time scale, e.g. 0.5 while slowed, every frame.
        textt.text = Time.timeScale.ToString();
	}
}
