/*
 * Test helper: releasing K puts the aircraft 20 units behind and 10 above this object, facing
 * wall, at full throttle. From then on it forces a constant world-Z velocity every frame.
 */
using UnityEngine;

public class TGCrashTest : MonoBehaviour {
	public Transform wall;
	private Rigidbody r;
	private TGAircraft aviao;
	public bool acelerar = false; 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.K)){
			aviao = FindObjectOfType<TGAircraft>();
			HUDThrottle hud = FindObjectOfType<HUDThrottle>(); 
			hud.slider.value = 1; 
			hud.onValueChange();
			aviao.transform.position = this.transform.position + Vector3.forward*-20f;
			aviao.transform.position += Vector3.up*10f;
			aviao.transform.LookAt(wall);

			r = aviao.GetComponent<Rigidbody>();
			
			r.isKinematic = true;
			r.isKinematic = false;
			// The velocity is along world Z, not the aircraft's forward, and is a third of
			// m_MaxEnginePower.
			r.velocity = new Vector3(0,0,aviao.m_MaxEnginePower/3);
			r.angularVelocity = Vector3.zero;

			acelerar = true;
			TGAircraft.aircraft.ctd = 499;
		}

		// acelerar is not cleared in this class, so after the first K the velocity is overwritten
		// every frame.
		if(acelerar){
			r.velocity = new Vector3(0,0,aviao.m_MaxEnginePower/3);
		}
	}
	
	void iniciarDestruicao(){
		
	}
}
