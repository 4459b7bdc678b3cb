/*
 * At start, pushes every jet engine emitter in the scene 3 units along its own local z axis.
 */
using UnityEngine;


public class TGSpaceShuttle : MonoBehaviour {

	void Start () {
	    moveJetEngineOnSpaceShuttle(3);
	}

    public void moveJetEngineOnSpaceShuttle(float amount)
    {
        // This is a scene-wide search, so emitters outside this object move too.
        JetEngineManager[] j = GameObject.FindObjectsOfType<JetEngineManager>();
        for (int i = 0; i < j.Length; i++)
        {
            j[i].emiter.transform.Translate(0, 0, amount);
        }
    }
}
