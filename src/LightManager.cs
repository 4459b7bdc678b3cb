/*
 * Controls a flare sprite. It doubles the sprite's scale for aircraft sizes above 15 and turns it
 * every 0.2 s to face the game camera. When blinkTime is non-zero, it also shows its child mesh
 * renderers for 0.1 s once per blinkTime, starting from a random offset.
 */
using UnityEngine;

public class LightManager : MonoBehaviour {

	public float blinkTime;
	public bool isBigFlare;
	MeshRenderer [] quads;
	public float aircraftSize;
	public bool isFarol;
	Transform cameraTransform;

	void Start() {
        setFlareBig(aircraftSize);

        InvokeRepeating("lookAt", 0.2f, 0.2f);
		
		if(isFarol){
			Light l = gameObject.GetComponentInChildren<Light>();
			// Moving the child Light to this object's parent means the camera-facing rotation no
			// longer carries it along.
			l.gameObject.transform.parent = gameObject.transform.parent;
		}
		
		if(blinkTime != 0) {
			quads = gameObject.GetComponentsInChildren<MeshRenderer>();
			// The random first delay in [0, blinkTime) keeps separate flares out of step.
			InvokeRepeating("blink", UnityEngine.Random.Range(0, blinkTime), blinkTime);
		}
		
	}
	
    void blink()
    {
        foreach(MeshRenderer l in quads) {
            l.gameObject.SetActive(true);
        }

        Invoke("apagar", 0.1f);
	}
	
	void apagar() {
        foreach (MeshRenderer l in quads) {
            l.gameObject.SetActive(false);
        }
    }

	void lookAt()
	{
		// The camera is searched for only while none is cached. The tick that finds it only stores
		// it, so rotation begins on the next tick.
		if(cameraTransform == null)
		{
			TGGameCamera camera = FindObjectOfType<TGGameCamera>();
			if(camera != null)
				cameraTransform = camera.gameObject.transform;
		}
		else
		{
			transform.LookAt(transform.position + cameraTransform.rotation * Vector3.back, cameraTransform.rotation * -Vector3.up);
		}
	}

	public void setFlareBig(float size)
	{
		aircraftSize = size;
		isBigFlare = (size > 15);
		float SCALE = 2.0F;
		// Example: size 20 gives scale (2, 2, 2), while size 15 or less gives (1, 1, 1).
		transform.localScale = new Vector3(isBigFlare ? SCALE : 1, isBigFlare ? SCALE : 1 , isBigFlare ? SCALE : 1);
	}
}
