/*
 * Places a UI arrow over the screen position of the ToLook target and keeps it 20 pixels inside
 * the parent rect. When the target lies outside that area, the arrow rotates to point toward it.
 * Update does nothing until aircraftOnScene has stored the camera, image and parent rect. Setting
 * ToLook also sends the target's position, shifted by the world offset, to the minimap controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetaPointToMission : TGAircraftDependency {
	
	public RectTransform rectArrow;

	Image ObjectiveImage;
	private bool execute;


	private Transform toLook;


	public Transform ToLook {
		get {
			return toLook;
		}
		set {
			toLook = value;
			TGGameManager.Instance.MinimapController.destinationAirport = value.position+TGGameManager.Instance.worldOffset;
		}
	}

	private Camera gameCamera;

	public RectTransform screen;

	public override void aircraftOnScene() {
		//Update method can now be executed
		execute = true;
		TGGameCamera tgGameCamera = FindObjectOfType<TGGameCamera>();
		gameCamera = tgGameCamera.gameCamera;

		ObjectiveImage = rectArrow.GetComponent<Image>();

		screen = transform.parent.GetComponent<RectTransform>();
	}



	// Update is called once per frame
	void Update() {
		if(!execute || ToLook == null ) {
			return;
		}

		Vector3 pos = gameCamera.WorldToScreenPoint(ToLook.position);
		// A point behind the camera has a negative z, so flipping the sign mirrors it to the
		// opposite side of the screen before clamping.
		rectArrow.position = pos * Mathf.Sign(pos.z);
		bool offScreenX = false;
		bool offScreenY = false;
		pos = rectArrow.localPosition;
		// These tests use local coordinates measured from the parent's centre, so the usable area
		// runs from −width/2+20 to width/2−20.
		offScreenX = pos.x < (-screen.rect.width / 2 + 20) || pos.x > (screen.rect.width/2-20);
		offScreenY = pos.y < (-screen.rect.height / 2 + 20) || pos.y > (screen.rect.height / 2-20);

		pos.x = Mathf.Clamp(pos.x, -screen.rect.width / 2 + 20, screen.rect.width / 2-20);
		pos.y = Mathf.Clamp(pos.y, -screen.rect.height / 2 + 20, screen.rect.height / 2-20);
		pos.z = 0;
		rectArrow.localPosition = pos;


		// An angle of 0 points the arrow down: a target clamped at the right edge, such as (500,
		// 0), gives 90°.
		float angle = Mathf.Atan2(pos.x, -pos.y) * Mathf.Rad2Deg;
		if (!offScreenX && !offScreenY) {
			angle = 0;
		}
		rectArrow.localEulerAngles = new Vector3 (0, 0, angle+0);



	}


	public void Hide() {
		gameObject.SetActive(false);
		ObjectiveImage.enabled = false;
	}

	public void Show() {
		gameObject.SetActive(true);
		ObjectiveImage.enabled = true;
	}

	public void SetTargetPosition(Vector3 position) {
		if(!gameObject.activeSelf) {
			gameObject.SetActive(true);
		}

		// This moves the target transform directly and skips the ToLook setter, so the minimap
		// destination is not updated here.
		ToLook.position = position;
	}
}
