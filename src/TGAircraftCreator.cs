/*
 * Holds the parts of an assembled aircraft and prepares it for flight. The addTo methods collect
 * turbine, light, wheel, chrome, window and mesh objects into lists and mirror each list into a
 * public array. install wires engine, flap, gear and reverse sounds, adds the autopilot and
 * attaches a shadow. SetLivery applies materials from Resources and textures from asset bundles
 * under StreamingAssets. Those bundles and textures sit in static fields shared by every instance,
 * and a bundle is reloaded only when the one held does not contain the requested asset name.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;
using System.IO;

public class TGAircraftCreator : MonoBehaviour {

	// SOUNDS

	public string Sound_stage1;
	public string Sound_stage2;
	public string Sound_engineOff;
	public string Sound_starter;
	public string Sound_flap_start;
	public string Sound_flap_loop;
	public string Sound_flap_end;

	public GameObject soundStage1;
	public GameObject soundStage2;
	public GameObject soundStage3;

	public float eixoDistancia;
	public float eixoAsas;

	ArrayList lstEngines;
	ArrayList lstLights;

	/// <summary>
	/// Growable backing stores; each addTo method appends to one of these and then rebuilds the
	/// matching public Vetor array.
	/// </summary>
	ArrayList lstTurbines;
	ArrayList lstRotatingWheels;

	ArrayList lstCromo;
	ArrayList lstWindow;
	ArrayList lstMeshsAvioes;

	/// <summary>
	/// Each array is replaced by a fresh copy of its list on every add, so it holds the same
	/// objects in insertion order.
	/// </summary>
	public GameObject[] lstLightsVetor;
	public GameObject[] lstTurbinesVetor;
	public GameObject[] lstRotatingWheelsVetor;
	public GameObject[] lstCromoVetor;
	public GameObject[] lstWindowVetor;
	public GameObject[] lstMeshsAvioesVetor;
	public float dist;

	/*Sounds: BEGIN*/
	public GameObject soundRoll;
	public GameObject soundStall;
	public GameObject soundWindSounds;
	public GameObject soundPeopleScreaming;
	public GameObject soundPeopleTalking;
	public GameObject soundExplosion;
	public GameObject soundSeatBelt;
	public GameObject soundGear;
	public GameObject soundDing;
	public GameObject soundReverse;
	public GameObject soundFlapStart;
	public GameObject soundFlapLoop;
	public GameObject soundFlapEnd;
	public GameObject soundAltitude10;
	public GameObject soundAltitude20;
	public GameObject soundAltitude30;
	public GameObject soundAltitude40;
	public GameObject soundAltitude50;
	public GameObject soundAltitude100;
	public GameObject soundAltitude200;
	public GameObject soundAltitude300;
	public GameObject soundAltitude400;
	public GameObject soundAltitude500;
	public GameObject soundAltitude1000;
	/*Sounds: END*/

	private GameObject lightAircraft;

	public GameObject objTipOfAircraft;
	public GameObject objEndOfAircraft;

	public GameObject shadow;
	public GameObject airplane;
	public GameObject opacity;

	public GameObject cabine;
	public GameObject cabineOpacity;

	public GameObject cabineLow;

	public AudioClip engineOFf;
	public AudioClip starter;

	public GameObject particleShuriken;
	public Transform pivotWindowLeft;
	public Transform pivotWindowRight;
	public Transform pilot;
	public Transform aircraftBack;
	public Transform model;
	public GameObject heliceCockpit;

	public GameObject nightLight;
	public Transform pivotCenterOfGravity;
	public Transform cameraPilotHead;

	public GameObject space01;
	public bool hasCabineHighModel;

	/// <summary>
	/// Static, so they survive between SetLivery calls and are shared by all aircraft; Unload(true)
	/// also destroys the assets loaded from the bundle being dropped.
	/// </summary>
	static AssetBundle aircraftDifuseAssetBundle = null;
	static AssetBundle aircraftDifuseAssetBundleSCA = null;
	static AssetBundle cockpitDifuseAssetBundle = null;
	static AssetBundle setAircraftAssetBundle = null;
	static AssetBundle setCockpitAssetBundle = null;

	/// <summary>
	/// Each texture is reassigned only when its bundle loads successfully; SetLivery applies
	/// whatever value is held here.
	/// </summary>
	static Texture2D mainTex;
	static Texture2D mainTexSCA;
	static Texture2D cockpitMainTex;
	static Texture2D liverySetTex;
	static Texture2D cockpitSetTex;

	public void install (GameObject prefabAircraftShadow) {
		// sounds runs first and reads lstTurbinesVetor plus the FlapManager, GearManager and
		// ReverseManager components, so turbines must be added and those components present before
		// install is called.
		sounds ();

		//Inclui os scripts de comportamento
		gameObject.AddComponent<TGAutoPilot>();

		createShadow (prefabAircraftShadow);
	}

	public void createShadow(GameObject prefabAircraftShadow) {
		// This local hides the shadow field; the prefab instance is parented to this aircraft with
		// zero local position and rotation, so it moves with it.
		GameObject shadow = Instantiate (prefabAircraftShadow);

		shadow.transform.parent = this.gameObject.transform;
		shadow.transform.localEulerAngles = new Vector3 (0, 0, 0);
		shadow.transform.localPosition = new Vector3 (0, 0, 0);

		ShadowManager shadowManager = shadow.GetComponentInChildren<ShadowManager> ();

		// this.shadow is the field, the aircraft's own shadow object. The pivot is created
		// unparented, so its localPosition equals the shadow's world position; SetParent with
		// worldPositionStays true then keeps that spot under the shadow's parent.
		shadowManager.shadowTrasform = this.shadow.transform;
		shadowManager.shadowPivotForRaycast = new GameObject ("ShadowPivotForRaycast").transform;
		shadowManager.shadowPivotForRaycast.localPosition = shadowManager.shadowTrasform.transform.position;
		shadowManager.shadowPivotForRaycast.SetParent (shadowManager.shadowTrasform.parent, true);

		// FindObjectOfType returns the first active TGAircraft Unity finds, which need not be this
		// object. RotatingWheels is removed only from its direct children. Destroy is used in play
		// mode and DestroyImmediate outside it, where Destroy cannot be used.
		GameObject airplaneFromShadow = FindObjectOfType<TGAircraft> ().gameObject;
		for (int k = airplaneFromShadow.transform.childCount, l = 0; l < k; l++) {
			GameObject objChildFromShadow = airplaneFromShadow.transform.GetChild (l).gameObject;
			RotatingWheels rotation = objChildFromShadow.GetComponent<RotatingWheels> ();

			if (rotation != null) {

				if(Application.isPlaying){
					Destroy (rotation);
				}else{
					DestroyImmediate  (rotation);
				}
			}
		}
	}

	/// <summary>
	/// Lazily creates the list, then appends and copies the whole list into a new array, so
	/// duplicates are kept; after three adds the array has length 3, in add order.
	/// </summary>
	public void addToMeshAvioes(GameObject obj){
		if (lstMeshsAvioes == null) {
			lstMeshsAvioes = new ArrayList ();
		}

		lstMeshsAvioes.Add (obj);

		lstMeshsAvioesVetor = new GameObject[lstMeshsAvioes.Count];
		for (int i = 0; i < lstMeshsAvioesVetor.Length; i++) {
			lstMeshsAvioesVetor [i] = (GameObject)lstMeshsAvioes [i];
		}
	}

	/// <summary>
	/// Same append-and-rebuild pattern as addToMeshAvioes; sounds later requires each object added
	/// here to carry a TGTurbineManager.
	/// </summary>
	public void addToTurbines(GameObject obj){
		if (lstTurbines == null) {
			lstTurbines = new ArrayList ();
		}

		lstTurbines.Add (obj);

		lstTurbinesVetor = new GameObject[lstTurbines.Count];
		for (int i = 0; i < lstTurbinesVetor.Length; i++) {
			lstTurbinesVetor [i] = (GameObject)lstTurbines [i];
		}
	}
	/// <summary>
	/// Same append-and-rebuild pattern as addToMeshAvioes.
	/// </summary>
	public void addToLights(GameObject obj){
		if (lstLights == null) {
			lstLights = new ArrayList ();
		}

		lstLights.Add (obj);

		lstLightsVetor = new GameObject[lstLights.Count];
		for (int i = 0; i < lstLightsVetor.Length; i++) {
			lstLightsVetor [i] = (GameObject)lstLights [i];
		}
	}

	/// <summary>
	/// Same append-and-rebuild pattern as addToMeshAvioes.
	/// </summary>
	public void addToRotatingWheels(GameObject obj){
		if (lstRotatingWheels == null) {
			lstRotatingWheels = new ArrayList ();
		}

		lstRotatingWheels.Add (obj);

		lstRotatingWheelsVetor = new GameObject[lstRotatingWheels.Count];
		for (int i = 0; i < lstRotatingWheelsVetor.Length; i++) {
			lstRotatingWheelsVetor [i] = (GameObject)lstRotatingWheels [i];
		}
	}

	/// <summary>
	/// Same append-and-rebuild pattern as addToMeshAvioes.
	/// </summary>
	public void addToCromo(GameObject obj){
		if (lstCromo == null) {
			lstCromo = new ArrayList ();
		}

		lstCromo.Add (obj);

		lstCromoVetor = new GameObject[lstCromo.Count];
		for (int i = 0; i < lstCromoVetor.Length; i++) {
			lstCromoVetor [i] = (GameObject)lstCromo [i];
		}
	}

	/// <summary>
	/// Same append-and-rebuild pattern as addToMeshAvioes.
	/// </summary>
	public void addToWindow(GameObject obj){
		if (lstWindow == null) {
			lstWindow = new ArrayList ();
		}

		lstWindow.Add (obj);

		lstWindowVetor = new GameObject[lstWindow.Count];
		for (int i = 0; i < lstWindowVetor.Length; i++) {
			lstWindowVetor [i] = (GameObject)lstWindow [i];
		}
	}

	/// <summary>
	/// A null object or material makes this a no-op, and an object without a Renderer is left
	/// untouched.
	/// </summary>
	private void setMaterialTo(GameObject obj, Material mat){

		if (obj == null || mat == null) {
			return;
		}

		Renderer objRend = obj.GetComponent<Renderer> ();
		if (objRend) {
			objRend.sharedMaterial = null;
			objRend.material = mat;
		}

	}

	/// <summary>
	/// DestroyImmediate removes the components at once, even outside play mode; either one may be
	/// missing.
	/// </summary>
	public void removeMeshRenderAndFilter(GameObject obj){
		MeshFilter meshFilter = obj.GetComponent<MeshFilter> ();
		MeshRenderer meshRenderer = obj.GetComponent<MeshRenderer> ();

		if (meshFilter != null) {
			DestroyImmediate (meshFilter);
		}
		if (meshRenderer != null) {
			DestroyImmediate (meshRenderer);
		}
	}

	private void createTrail(Transform trailParent, string trailName, Material matTrail){
	}

	public void sounds(){
		// For each turbine, createSounds is called ahead of the clip assignments made through
		// getTurningOff and getStarter.
		for (int i = 0; i < lstTurbinesVetor.Length; i++) {
			GameObject obj = lstTurbinesVetor[i];
			TGTurbineManager turbineManager = obj.GetComponent<TGTurbineManager> ();

			turbineManager.createSounds ();
			turbineManager.getTurningOff ().clip = engineOFf;
			turbineManager.getStarter ().clip = starter;
		}

		// Each sound GameObject must carry an AudioSource; the gear manager takes soundDing as its
		// end sound.
		FlapManager flapManager = this.GetComponent<FlapManager> ();
		flapManager.flapSoundStart = soundFlapStart.GetComponent<AudioSource> ();
		flapManager.flapSoundLoop = soundFlapLoop.GetComponent<AudioSource> ();
		flapManager.flapSoundEnd = soundFlapEnd.GetComponent<AudioSource> ();

		GearManager gearManager = this.GetComponent<GearManager> ();
		gearManager.gearSound = soundGear.GetComponent<AudioSource> ();
		gearManager.gearSoundEnd = soundDing.GetComponent<AudioSource> ();

		ReverseManager reverseManager = this.GetComponent<ReverseManager> ();
		reverseManager.reverseSound = soundReverse.GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Parenting under baseObj with zero local position puts toMove at baseObj's world position.
	/// Reparenting to the aircraft with zero local rotation aligns it with the aircraft. Restoring
	/// the first parent keeps both, because the parent setter preserves world pose.
	/// </summary>
	private void setToSamePosition(GameObject toMove, GameObject baseObj){
		Transform parentToMove = toMove.transform.parent;

		toMove.transform.parent = baseObj.transform;
		toMove.transform.localPosition = Vector3.zero;
		toMove.transform.localEulerAngles = Vector3.zero;

		toMove.transform.parent = this.transform;
		toMove.transform.localEulerAngles = Vector3.zero;

		toMove.transform.parent = parentToMove;

	}

	/// <summary>
	/// Renames the object in place as well as returning the name, e.g. "[Wing]" becomes "Wing".
	/// </summary>
	private string removeChavesFromName(GameObject obj){
		obj.name = obj.name.Replace ("[", string.Empty);
		obj.name = obj.name.Replace ("]", string.Empty);
		return obj.name;
	}

	public void SetLivery(string liveryName, bool loadCockpitTextures = true, bool hasShadow = true) {
		// The secondary bundle is dropped at the start of every call, so the space01 branch below
		// always loads it again.
		if (aircraftDifuseAssetBundleSCA != null) {
			aircraftDifuseAssetBundleSCA.Unload (true);
			aircraftDifuseAssetBundleSCA = null;
			mainTexSCA = null;
		}

		System.GC.Collect ();

		// Bundle and asset names use lower case and Resources material paths use upper case.
		// Family "A320" with livery "Blue" gives material "DIF_A320_BLUE_airplane" and bundle
		// "dif_a320_blue" in aircraft_textures/airplane/livery.
		liveryName = liveryName.ToLower ();
		TGAircraftInfo aircraftInfo = GetComponent<TGAircraftInfo> ();
		string aircraftFamily = aircraftInfo.family;
		aircraftFamily = aircraftFamily.ToLower ();
		// Folder is "airplane" unless the type is RemoteControl ("rc") or Helicopter
		// ("helicopter").
		string aircraftTypeFolder = "airplane";
		if (aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.RemoteControl) {
			aircraftTypeFolder = "rc";
		} else if (aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Helicopter) {
			aircraftTypeFolder = "helicopter";
		}

		Renderer airplaneRenderer = airplane.GetComponent<Renderer>();
		Renderer opacityRenderer = opacity.GetComponent<Renderer>();

		Renderer cabineRenderer = null;
		Renderer cabineOpacityRenderer = null;
		// The cockpit renderers stay null when cockpit textures are skipped, and every later use
		// of them sits behind the same flag.
		if (loadCockpitTextures) {
			cabineRenderer = cabine.GetComponent<Renderer> ();
			cabineOpacityRenderer = cabineOpacity.GetComponent<Renderer> ();
		}

		airplaneRenderer.material = Resources.Load<Material> ("Aircraft/Materials/DIF_" + aircraftFamily.ToUpper () + "_" + liveryName.ToUpper () + "_airplane");
		opacityRenderer.material = Resources.Load<Material> ("Aircraft/Materials/DIF_" + aircraftFamily.ToUpper () + "_" + liveryName.ToUpper () + "_opacity");

		// Opacity shadow strength is 0.15 with a shadow and 0 without.
		opacityRenderer.material.SetFloat("_ShadowIntensity", (hasShadow ? 0.15f : 0f));

		airplaneRenderer.material.SetFloat ("_Lights", 1f);
		opacityRenderer.material.SetFloat ("_Lights", 1f);

		string abDifusePath = Path.Combine(Application.streamingAssetsPath, "aircraft_textures");
		abDifusePath = Path.Combine (abDifusePath, aircraftTypeFolder);
		abDifusePath = Path.Combine (abDifusePath, "livery");
		string diffuseAssetBundleName = "dif_" + aircraftFamily + "_" + liveryName;

		// The held bundle is reused when it already contains the asset name; otherwise it is
		// unloaded and the named file is loaded.
		if (aircraftDifuseAssetBundle == null || !aircraftDifuseAssetBundle.Contains(diffuseAssetBundleName)) {

			if(aircraftDifuseAssetBundle != null){
				aircraftDifuseAssetBundle.Unload(true);
			}

			aircraftDifuseAssetBundle = AssetBundle.LoadFromFile(Path.Combine (abDifusePath, diffuseAssetBundleName));
			if (aircraftDifuseAssetBundle != null) {
				mainTex = aircraftDifuseAssetBundle.LoadAsset<Texture2D> (diffuseAssetBundleName);
			}
		}

		airplaneRenderer.material.SetTexture ("_MainTex", mainTex);
		opacityRenderer.material.SetTexture ("_MainTex", mainTex);


		string cockpitName = string.Empty;
		if (loadCockpitTextures) {
			// Cockpit name comes from the cabin material name: "Cabine_B737 (Instance)"
			// lowercases, loses "(instance)" and "cabine_", and trims to "b737". It serves as both
			// bundle file and asset name.
			cockpitName = cabineRenderer.material.name.ToLower ().Replace ("(instance)", string.Empty).Replace ("cabine_", string.Empty).Trim ();

			abDifusePath = Path.Combine(Application.streamingAssetsPath, "aircraft_textures");
			abDifusePath = Path.Combine (abDifusePath, aircraftTypeFolder);
			abDifusePath = Path.Combine (abDifusePath, "cockpit");
			if (cockpitDifuseAssetBundle == null || !cockpitDifuseAssetBundle.Contains(cockpitName)) {

				if(cockpitDifuseAssetBundle != null){
					cockpitDifuseAssetBundle.Unload(true);
				}

				cockpitDifuseAssetBundle = AssetBundle.LoadFromFile(Path.Combine(abDifusePath, cockpitName));
				if (cockpitDifuseAssetBundle != null) {
					cockpitMainTex = cockpitDifuseAssetBundle.LoadAsset<Texture2D> (cockpitName);
				}
			}

			cabineRenderer.material.SetTexture ("_MainTex", cockpitMainTex);
			cabineOpacityRenderer.material.SetTexture ("_MainTex", cockpitMainTex);
		}

		// Set textures are per family ("set_" + family) and go to _WindowMask on the body and
		// _LightTex on the opacity mesh.
		abDifusePath = Path.Combine(Application.streamingAssetsPath, "aircraft_textures");
		abDifusePath = Path.Combine (abDifusePath, aircraftTypeFolder);
		abDifusePath = Path.Combine (abDifusePath, "set");
		string setPathDifuseAssetBundle = Path.Combine (abDifusePath, "set_" + aircraftFamily);
		string aircraftSetTexName = "set_" + aircraftFamily;

		if (setAircraftAssetBundle == null || !setAircraftAssetBundle.Contains(aircraftSetTexName)) {

			if(setAircraftAssetBundle != null){
				setAircraftAssetBundle.Unload(true);
			}

			setAircraftAssetBundle = AssetBundle.LoadFromFile(setPathDifuseAssetBundle);
			if (setAircraftAssetBundle != null) {
				liverySetTex = setAircraftAssetBundle.LoadAsset<Texture2D> (aircraftSetTexName);
			}
		}

		// When no set texture is held, the materials keep their current mask and light textures.
		if (liverySetTex != null) {
			airplaneRenderer.material.SetTexture ("_WindowMask", liverySetTex);
			opacityRenderer.material.SetTexture ("_LightTex", liverySetTex);
		}

		if (loadCockpitTextures) {

			// abDifusePath still points at the set folder, so the cockpit set bundle is read from
			// there as "set_" plus the cockpit name.
			string setPathCokpitAssetBundle = Path.Combine (abDifusePath, "set_" + cockpitName);
			string cockpitSetTexName = "set_" + cockpitName;

			if (setCockpitAssetBundle == null || !setCockpitAssetBundle.Contains(cockpitSetTexName)) {

				if(setCockpitAssetBundle != null){
					setCockpitAssetBundle.Unload(true);
				}

				setCockpitAssetBundle = AssetBundle.LoadFromFile(setPathCokpitAssetBundle);
				if (setCockpitAssetBundle != null) {
					cockpitSetTex = setCockpitAssetBundle.LoadAsset<Texture2D> (cockpitSetTexName);
				}
			}

			if (cockpitSetTex != null) {
				cabineRenderer.material.SetTexture ("_WindowMask", cockpitSetTex);
				cabineOpacityRenderer.material.SetTexture ("_LightTex", cockpitSetTex);
			}
		}

		// Optional extra mesh that always gets the fixed discovery material and bundle, whatever
		// livery was requested.
		if (space01 != null) {
			Renderer spaceShuttleRenderer = space01.GetComponent<Renderer> ();

			spaceShuttleRenderer.material = Resources.Load<Material> ("Aircraft/Materials/DIF_SPACESHUTTLE_DISCOVERY_airplane");

			abDifusePath = Path.Combine(Application.streamingAssetsPath, "aircraft_textures");
			abDifusePath = Path.Combine (abDifusePath, aircraftTypeFolder);
			abDifusePath = Path.Combine (abDifusePath, "livery");
			string spaceShuttleAssetBundleName = "dif_spaceshuttle_discovery";

			if (aircraftDifuseAssetBundleSCA == null || !aircraftDifuseAssetBundleSCA.Contains(spaceShuttleAssetBundleName)) {

				if(aircraftDifuseAssetBundleSCA != null){
					aircraftDifuseAssetBundleSCA.Unload(true);
				}

				aircraftDifuseAssetBundleSCA = AssetBundle.LoadFromFile(Path.Combine (abDifusePath, spaceShuttleAssetBundleName));
				if (aircraftDifuseAssetBundleSCA != null) {
					mainTexSCA = aircraftDifuseAssetBundleSCA.LoadAsset<Texture2D> (spaceShuttleAssetBundleName);
				}
			}

			spaceShuttleRenderer.material.SetTexture ("_MainTex", mainTexSCA);
		}

		// Direct children of the cabin that have a Renderer take the body material so they show
		// the livery, except those with TGHeliceCockpit, which keep their own.
		int count = cabine.transform.childCount;
		for (int i = 0; i < count; i++) {
			Transform child = cabine.transform.GetChild (i);

			Renderer rend = child.GetComponent<Renderer> ();
			if (rend != null) {

				TGHeliceCockpit hp = child.GetComponent<TGHeliceCockpit> ();
				if (hp == null) {
					rend.material = airplaneRenderer.material;
				}
			}
		}
	}

}
