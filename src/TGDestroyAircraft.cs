/*
 * Handles crash damage for the player aircraft: scrape sparks, explosions, water impacts and
 * revival. Spark contacts reported through updateSparkePosition raise ctdDestroy. Once the spark
 * pool exists, a timer checks every second whether more than 200 contacts have piled up; past
 * that, the aircraft is marked dead, a flame is attached, explosions start and the mission fails.
 * Water impacts take a separate path: ForceDestroyAircraft drags the aircraft for two seconds,
 * then forces the same check. ReviveAirplane reverses this state, puts the aircraft level at
 * height 500 and restarts the timers.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TGDestroyAircraft : MonoBehaviour {
    /// <summary>
    /// Size of the spark pool; higher indices passed to updateSparkePosition are ignored.
    /// </summary>
    int qtde = 5;
    public GameObject explosionPrefab;
    public GameObject flamePrefab;
    public GameObject sparclePrefab;
    private Transform[] sparkeTransform;
    private TGSparkle[] sparcles;
    private bool[] isShowned;
    /// <summary>
    /// Per spark, the number of 0.1 s ticks since it was last positioned; updateSparkeVisibility
    /// hides a spark that has not been refreshed.
    /// </summary>
    private int[] ctdSparke;
    /// <summary>
    /// Counts spark position updates; above 200 checkAircraftDestroyed kills the aircraft, and the
    /// water path sets it to 300 to force this.
    /// </summary>
    private int ctdDestroy = 0;
    public bool isAirplaneDead = false;
    public Transform[] colliders;
    private MeshFilter[] meshFilters;
    private GameObject flame;
    private int previousCamIndex;

    public bool AlreadyDestroyedByWater = false;
    private bool AircraftInWater = false;
    private float TimeDragingInWater = 0;
    const float DelayDragingInWater = 2;

    /// <summary>
    /// meshFilters is parallel to colliders, so createExplosions can use one random index for both.
    /// </summary>
    void Start() {
        meshFilters = new MeshFilter[colliders.Length];
        for (int i = 0; i < colliders.Length; i++) {
            meshFilters[i] = colliders[i].GetComponent<MeshFilter>();
        }
    }

    /// <summary>
    /// Runs every 0.1 s. A spark repositioned at counter 0 reaches 1 and then 2 on the next two
    /// ticks and is hidden on the third, about 0.3 s after its last contact.
    /// </summary>
    void updateSparkeVisibility() {
        for (int i = 0; i < sparkeTransform.Length; i++) {
            if (ctdSparke[i] > 1) {
                showSparke(i, false);
            }
            ctdSparke[i] += 1;
        }
    }

    /// <summary>
    /// Builds the pool only once; the null check on sparkeTransform makes later calls do nothing.
    /// </summary>
    public void createSparke() {
        if (sparkeTransform == null) {
            sparkeTransform = new Transform[qtde];
            sparcles = new TGSparkle[qtde];
            isShowned = new bool[qtde];
            ctdSparke = new int[qtde];

            // Scale from aircraft size: a size of 148 or more gives 1, and the next line forces
            // 0.01 for any size below 20.
            float escala = TGStaticsAndTools.clamp(TGAircraft.aircraft.aircraftInfo.aircraftSize / 74, 0.1f, 1f);
            escala = TGAircraft.aircraft.aircraftInfo.aircraftSize < 20 ? 0.01f : escala;
            for (int i = 0; i < qtde; i++) {
                GameObject sparkleParticle = Instantiate(sparclePrefab);
                sparkeTransform[i] = sparkleParticle.transform;
                sparcles[i] = sparkleParticle.GetComponent<TGSparkle>();
                sparcles[i].sparklePoint.SetStartSpeed(sparcles[i].sparklePoint.main.startSpeed.constant * escala);
                // The cast truncates, so small scales can cut maxParticles down to zero.
                sparcles[i].sparklePoint.SetMaxParticles((int)(sparcles[i].sparklePoint.main.maxParticles * escala));

                sparcles[i].sparkleTail.SetStartSpeed(sparcles[i].sparkleTail.main.startSpeed.constant * escala);
                sparcles[i].sparkleTail.SetStartSize(sparcles[i].sparkleTail.main.startSize.constant * escala);
                isShowned[i] = false;
                ctdSparke[i] = 0;
            }
            // The hide and destruction timers start only here, so nothing is checked until the
            // first spark is requested.
            InvokeRepeating("updateSparkeVisibility", 0.1f, 0.1f);
            InvokeRepeating("checkAircraftDestroyed", 1f, 1f);
        }
    }

    /// <summary>
    /// Water crash entry: it runs at most once until checkAircraftDestroyed clears
    /// AlreadyDestroyedByWater. It starts the drag phase in Update and spawns a splash ahead of the
    /// aircraft.
    /// </summary>
    public void ForceDestroyAircraft()
    {
        if (AlreadyDestroyedByWater)
        {
            return;
        }

        AlreadyDestroyedByWater = true;
        AircraftInWater = true;

        // Freezing Y keeps the aircraft at water height while it drags.
        TGAircraft.aircraft.myBody.constraints = RigidbodyConstraints.FreezePositionY;

        GameObject go = Instantiate(Resources.Load("WaterParticle")) as GameObject;
        var offset = TGAircraft.aircraft.aircraftInfo.aircraftSize > 20 ? 110f : 50f;

        // With forward speed under 5 the splash sits 1 unit ahead and no wake trails are made;
        // otherwise it sits 110 units ahead for sizes above 20, or 50.
        if (Vector3.Dot(TGAircraft.aircraft.myBody.velocity, TGAircraft.aircraftTransform.forward) < 5)
        {
            offset = 1f;
        } else
        {

            var wakeParticle = Resources.Load("WaterParticleTrail") as GameObject;
            for (int n = 0; n < TGAircraft.aircraft.wheelsManager.wheels.Length; n++)
            {
                // Wake trails go on at most the first four wheels and are parented to the aircraft
                // so they follow it.
                if (n > 3)
                {
                    break;
                }
                Instantiate(wakeParticle, TGAircraft.aircraft.wheelsManager.wheels[n].dummie.transform.position, Quaternion.identity, TGAircraft.aircraftTransform);
            }
        }

        

        go.transform.position = TGAircraft.aircraftTransform.position + TGAircraft.aircraftTransform.forward * offset;
        // When pitch is strictly between 150 and 210 degrees, the splash keeps its own yaw and
        // roll with pitch zeroed; otherwise it copies the aircraft rotation.
        if (TGAircraft.aircraftTransform.eulerAngles.x > 150 && TGAircraft.aircraftTransform.eulerAngles.x < 210)
        {
            go.transform.eulerAngles = new Vector3(0, go.transform.eulerAngles.y, go.transform.eulerAngles.z);
        }
        else
        {
            go.transform.rotation = TGAircraft.aircraftTransform.rotation;
        }
    }

    void Update()
    {
        if (TGAircraft.aircraft == null)
        {
            return;
        }

        // Drag phase started by ForceDestroyAircraft.
        if (AircraftInWater)
        {
            TimeDragingInWater += Time.deltaTime;

            if (TGAircraft.aircraft.myBody.velocity.sqrMagnitude > 1)
            {
                // With the default force mode, a force of mass times 20 gives a deceleration of 20
                // units/s² whatever the mass, applied while speed exceeds 1.
                float saqueForce = TGAircraft.aircraft.myBody.mass * 20f;
                TGAircraft.aircraft.myBody.AddForce(-TGAircraft.aircraftTransform.forward * saqueForce);
            }

            // After 2 seconds in water, ctdDestroy is pushed past the threshold and the check runs
            // at once, then a second splash is placed 28 or 6 units ahead.
            if (TimeDragingInWater > DelayDragingInWater)
            {
                ctdDestroy = 300;
                checkAircraftDestroyed();
                AircraftInWater = false;

                GameObject go = Instantiate(Resources.Load("WaterParticle")) as GameObject;
                var offset = TGAircraft.aircraft.aircraftInfo.aircraftSize > 20f ? 28f : 6f;
                go.transform.position = TGAircraft.aircraftTransform.position + TGAircraft.aircraftTransform.forward * offset;
                go.transform.rotation = TGAircraft.aircraftTransform.rotation;
            }
        }
    }

    /// <summary>
    /// Called every second once the spark pool exists, or directly from the water path. The
    /// isAirplaneDead guard makes the destruction run once until ReviveAirplane resets it.
    /// </summary>
    void checkAircraftDestroyed() {
        if ((ctdDestroy > 200) && !isAirplaneDead)
        {
            AircraftInWater = false;
            // Clearing the water flags stops the drag and lets ForceDestroyAircraft run again.
            AlreadyDestroyedByWater = false;

            // The previous camera is saved so ReviveAirplane can switch back to it.
            previousCamIndex = TGAircraft.aircraft.cameraManager.previousCamera;
            isAirplaneDead = true;
            var explose = TGAircraft.aircraft.aircraftCreator.soundExplosion.GetComponent<AudioSource>();
            explose.loop = true;
            explose.volume = 1f;
            explose.Play();
            flame = TGStaticsAndTools.InstantiateAtZero(flamePrefab, transform);
            // Random.Range with int bounds excludes the maximum, so the flame goes on any turbine.
            flame.transform.position = TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor[Random.Range(0, TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor.Length)].transform.position;
            flame.transform.localEulerAngles = new Vector3(0f, -180f, 0f);
            if (TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Helicopter) {
                ParticleSystem p = flame.GetComponent<ParticleSystem>();
                ParticleSystem.MainModule main = p.main;
                // On helicopters the flame particles start at speed 2.
                main.startSpeed = 2;
            }
            TGAircraftFacade.setMissionFailed();
            TGAircraft.aircraft.cameraManager.setMainCameraToCameraIndex((int)TGAircraftFacade.Cameras.cinematics, false);
            // An explosion is spawned every 2 s until ReviveAirplane cancels it.
            InvokeRepeating("createExplosions", 0.1f, 2f);
        }
    }

    void createExplosions() {
        // One random collider per call; colliders without a MeshFilter produce no explosion that
        // time.
        int i = Random.Range(0, colliders.Length);
        if (meshFilters[i] != null) {
            GameObject explose = TGStaticsAndTools.InstantiateAtZero(explosionPrefab, colliders[i]);
            // The explosion is parented to the collider and placed on a random mesh vertex,
            // converted from local to world space.
            explose.transform.position = colliders[i].TransformPoint(meshFilters[i].sharedMesh.vertices[Random.Range(0, meshFilters[i].sharedMesh.vertices.Length)]);
        }
    }

    /// <summary>
    /// Each call refreshes one spark and adds one to ctdDestroy. Calls with an index of 5 or more
    /// return before counting, and while the aircraft is dead the spark is only hidden.
    /// </summary>
    public void updateSparkePosition(int indice, Vector3 position, bool show) {
        createSparke();
        if (indice >= qtde) {
            return;
        }
        if (isAirplaneDead) {
            showSparke(indice, false);
            return;
        }
        if (!isShowned[indice]) {
            showSparke(indice, show);
        }
        ctdSparke[indice] = 0;
        sparkeTransform[indice].position = position;
        // Only the aircraft's yaw is copied, so sparks stay upright.
        sparkeTransform[indice].eulerAngles = new Vector3(0, TGAircraft.aircraftTransform.eulerAngles.y, 0);
        // The collision quad is placed at the shadow altitude on Y.
        sparcles[indice].colisionQuad.position = new Vector3(0, ShadowManager.altitudeShadow.y, 0);
        ctdDestroy += 1;
    }




    /// <summary>
    /// Audio starts only if it is not already playing, with a random pitch from 0.6 to 1.59, since
    /// the integer Random.Range excludes 100.
    /// </summary>
    public void showSparke(int indice, bool show) {
        createSparke();
        sparkeTransform[indice].gameObject.SetActive(show);
        if (show) {
            if (!sparcles[indice].audioSource.isPlaying) {
                sparcles[indice].audioSource.Play();
                sparcles[indice].audioSource.pitch = 0.6f + Random.Range(0, 100) / 100f;
            }
        } else {
            sparcles[indice].audioSource.Stop();
        }
    }



    /// <summary>
    /// Does nothing unless the aircraft is dead. Otherwise it undoes the freeze, pause, flame,
    /// explosion sound and camera switch of checkAircraftDestroyed, and puts the aircraft at height
    /// 500 with pitch and roll zeroed and yaw kept.
    /// </summary>
    public void ReviveAirplane() {
        if (!isAirplaneDead)
            return;


        TGAircraft.aircraft.myBody.constraints = RigidbodyConstraints.None;
        TGTools.PauseGame(false);
        TGAircraftFacade.hudControls.simulationTime.GetComponent<HUDSimulationRate>().texto.text = "1 x";
        TGAircraftFacade.hudControls.simulationTime.GetComponent<HUDSimulationRate>().time = 1f;

        ctdDestroy = 0;
        isAirplaneDead = false;
        Vector3 pos = TGAircraft.aircraftTransform.position;
        Vector3 rot = TGAircraft.aircraftTransform.eulerAngles;

        pos.y = 500;
        rot.x = 0;
        rot.z = 0;
       

        TGAircraft.aircraftTransform.position = pos;
        TGAircraft.aircraftTransform.eulerAngles = rot;

        TGAircraftFacade.aircraftRigidBody.isKinematic = false;


        if (sparkeTransform != null) {
            for (int i = 0; i < sparkeTransform.Length; i++) {
                if (sparkeTransform[i] != null) {
                    sparkeTransform[i].gameObject.SetActive(false);
                }
            }
        }
        // Resetting these arrays means a revived aircraft starts with no sparks pending hide.
        if (isShowned != null) {
            for (int i = 0; i < isShowned.Length; i++) {
                isShowned[i] = false;
            }
        }
        if (ctdSparke != null) {
            for (int i = 0; i < ctdSparke.Length; i++) {
                ctdSparke[i] = 0;
            }
        }


        var explose = TGAircraft.aircraft.aircraftCreator.soundExplosion.GetComponent<AudioSource>();
        explose.loop = false;
        explose.volume = 0f;
        explose.Stop();


        Destroy(flame);
        TGAircraft.aircraft.cameraManager.setMainCameraToCameraIndex(previousCamIndex, false);
        CancelInvoke("createExplosions");

        // Both repeating calls are cancelled before being restarted so they are not scheduled
        // twice; without a spark pool createSparke schedules them on the first scrape.
        if (sparkeTransform != null) {
            CancelInvoke("updateSparkeVisibility");
            CancelInvoke("checkAircraftDestroyed");
            InvokeRepeating("updateSparkeVisibility", 0.1f, 0.1f);
            InvokeRepeating("checkAircraftDestroyed", 1f, 1f);
        }

        // The HUD is reset, the throttle slider is set to full and FSAccelerateAirplane is added
        // to the aircraft.
        TGAircraftFacade.hudControls.HudCompletedMission.SetActive(false);


        HUDReferenceToDisables disabler = FindObjectOfType<HUDReferenceToDisables>();
        disabler.hudThrottle.GetComponent<Slider>().value = 1;


        TGAircraft.aircraft.gameObject.AddComponent<FSAccelerateAirplane>();

    }
}
