/*
 * Breaks the aircraft into prebuilt pieces. The first destruirPeca call runs iniciarDestruicao,
 * which switches to the orbit camera, shows the pieces, hides the intact aircraft, and turns off
 * engines and wing surfaces. It then sets the static flag. Each call gives the named piece its own
 * Rigidbody with the aircraft's velocity and a random push. While the flag is set, Update keeps
 * the detached camera behind the chosen piece, and after five seconds spawns smoke and dust once.
 */
using UnityEngine;

public class TGDestroyRcManager : MonoBehaviour//火箭飞机炸开的位移计算（其他分离体可以参考这个）
{

    /// <summary>
    /// Static, so all instances share it; Start resets it, and iniciarDestruicao sets it only after
    /// gameCamera, which Update reads, is assigned.
    /// </summary>
    public static bool iniciouDestruicao = false;

    public Transform[] pieces;
    public Transform brokerAirplane;
    /// <summary>
    /// Index in pieces of the piece that the wreck camera follows and that gets the extra dust.
    /// </summary>
    public int indexBiggerPiece;
    private TGCrashTest teste;
    public GameObject prefabParticleDust;
    public GameObject prefabParticleSmoke;
    private bool destacouAviao = false;
    /// <summary>
    /// Replaced by the orbit camera's distance when destruction starts, then grows by 0.001 each
    /// frame, so the camera slowly backs away.
    /// </summary>
    private float distance = 10.0f;
    private float height = 1.0f;
    private float timeForParticle = 0;
    private bool particleSmokeCreated = false;
    private Transform gameCamera;
    void Start()
    {
        teste = FindObjectOfType<TGCrashTest>();
        iniciouDestruicao = false;
    }

    void Update()
    {
        if (iniciouDestruicao)
        {
            // Detaches the camera once the aircraft or the camera drops below height 1;
            // destacouAviao limits this to one time.
            if (TGAircraft.aircraftTransform.position.y < 1 || gameCamera.position.y < 1)
            {
                if (!destacouAviao)
                {
                    destacouAviao = true;
                    gameCamera.parent = null;
                }
            }




            float desiredAngle = pieces[indexBiggerPiece].eulerAngles.y;
            float desiredHeight = pieces[indexBiggerPiece].position.y + height;

            float yAngle = gameCamera.eulerAngles.y;
            float yHeight = gameCamera.position.y;


            // Each frame closes deltaTime of the remaining yaw and height gap; at 60 frames per
            // second that is about 1/60 of the gap.
            yAngle = Mathf.LerpAngle(yAngle, desiredAngle, 1.00f * Time.deltaTime);
            yHeight = Mathf.Lerp(yHeight, desiredHeight, 1.00f * Time.deltaTime);


            Quaternion rotation = Quaternion.Euler(0, yAngle, 0);
            // Places the camera distance units behind the piece along the blended yaw and at the
            // blended height, then points it at the piece.
            gameCamera.position = pieces[indexBiggerPiece].position;
            gameCamera.position -= rotation * Vector3.forward * distance;
            gameCamera.position = new Vector3(gameCamera.position.x, yHeight, gameCamera.position.z);

            gameCamera.LookAt(pieces[indexBiggerPiece]);
            distance += 0.001f;


            timeForParticle += Time.deltaTime;
            // The timer rolls over every 5 seconds, but particleSmokeCreated allows one spawn,
            // about 5 seconds after destruction starts.
            if (timeForParticle > 5)
            {
                timeForParticle = 0;
                if (!particleSmokeCreated)
                {

                    // Smoke goes on the first entry of lstTurbinesVetor, so that list must not be
                    // empty.
                    TGStaticsAndTools.InstantiateAtZero(prefabParticleSmoke, TGAircraft.aircraft.aircraftCreator.lstTurbinesVetor[0].transform);
                    TGStaticsAndTools.InstantiateAtZero(prefabParticleDust, pieces[indexBiggerPiece]);
                    // Integer Random.Range excludes the upper bound, so any valid index can come
                    // out, including indexBiggerPiece again.
                    TGStaticsAndTools.InstantiateAtZero(prefabParticleDust, pieces[UnityEngine.Random.Range(0, pieces.Length)]);
                    particleSmokeCreated = true;
                }
            }
        }

    }


    /// <summary>
    /// Breaks off every piece whose GameObject name equals peca, and starts the whole destruction
    /// on the first call. A piece that already has a Rigidbody is skipped, so calling again with
    /// the same name does nothing.
    /// </summary>
    public void destruirPeca(string peca)
    {
        if (!iniciouDestruicao)
        {
            iniciarDestruicao();
        }
        for (int i = 0; i < pieces.Length; i++)
        {
            if (pieces[i].name.Equals(peca))
            {
                if (pieces[i].gameObject.GetComponent<Rigidbody>() == null)
                {
                    Rigidbody meuRigidBody = pieces[i].gameObject.AddComponent<Rigidbody>();
                    // The piece must carry a TGSolid, whose mass becomes the new rigidbody's mass.
                    TGSolid meuSolid = pieces[i].gameObject.GetComponent<TGSolid>();

                    //Fazendo fisica para objeto ser separado
                    meuRigidBody.mass = meuSolid.mass;
                    meuRigidBody.drag = 1.8f;
                    meuRigidBody.angularDrag = 1.8f;
                    // Starting at the aircraft's current velocity keeps the piece moving with the
                    // wreck rather than stopping in the air.
                    meuRigidBody.velocity = TGAircraftFacade.aircraftRigidBody.velocity;
                    meuRigidBody.interpolation = RigidbodyInterpolation.Interpolate;
                    meuRigidBody.collisionDetectionMode = CollisionDetectionMode.Continuous;

                    //Destruindo peca
                    pieces[i].parent = null;

                    // teste is the TGCrashTest found at Start, so one must exist in the scene.
                    teste.acelerar = false;

                    GameObject dustParticle = TGStaticsAndTools.InstantiateAtZero(prefabParticleDust, pieces[i]);
                    dustParticle.transform.parent = null;
                    Vector3 vel = meuRigidBody.velocity;

                    // Each axis of force and torque is drawn up to the inherited velocity
                    // component and applied in the piece's local axes, so a slow aircraft pushes
                    // its pieces only a little.
                    meuRigidBody.AddRelativeForce(new Vector3(Random.Range(0, vel.x), Random.Range(0, vel.y), Random.Range(0, vel.z)));
                    meuRigidBody.AddRelativeTorque(new Vector3(Random.Range(-vel.x, vel.x), Random.Range(-vel.y, vel.y), Random.Range(-vel.z, vel.z)));
                }
            }
        }
    }

    public void iniciarDestruicao()
    {
        //Ajustando uma camera atras do aviao para visualizar a destruicção
        TGAircraft.aircraft.cameraManager.setMainCameraToCameraIndex((int)TGAircraftFacade.Cameras.orbit, false);

        //Ativando as pecas no hierarquia (estavam desativadas)
        for (int i = 0; i < pieces.Length; i++)
        {
            pieces[i].gameObject.SetActive(true);
            pieces[i].localScale = new Vector3(1, 1, 1);
        }

        //Desativando aviao base para apresentar pecas
        SkinnedMeshRenderer render1 = TGAircraft.aircraft.aircraftCreator.airplane.GetComponent<SkinnedMeshRenderer>();
        SkinnedMeshRenderer render2 = TGAircraft.aircraft.aircraftCreator.opacity.GetComponent<SkinnedMeshRenderer>();
        render1.enabled = false;
        render2.enabled = false;
        TGAircraft.aircraft.destroyAircraft.gameObject.SetActive(false);
        // Later code still reads this component's fields through the static TGAircraft.aircraft
        // reference after it is disabled.
        TGAircraft.aircraft.enabled = false;
        TGHeliceCockpit[] cockpitScript = TGAircraft.aircraft.GetComponentsInChildren<TGHeliceCockpit>();
        if (cockpitScript != null && cockpitScript.Length > 0)
        {
            for (int i = 0; i < cockpitScript.Length; i++)
            {
                cockpitScript[i].gameObject.SetActive(false);
            }
        }

        //Fixando camera para focar no aviao
        gameCamera = TGAircraft.aircraft.cameraManager.gameCamera.transform;
        gameCamera.parent = null;
        // Needs a TGMouseOrbit under the aircraft; its distance becomes the starting follow
        // distance.
        distance = TGAircraft.aircraft.GetComponentInChildren<TGMouseOrbit>().distance;
        TGAircraft.aircraft.mainWheels.gameObject.SetActive(false);

        //Aumentado a resitencia das peças
        TGAircraftFacade.aircraftRigidBody.drag = 0.8f;
        TGAircraftFacade.aircraftRigidBody.angularDrag = 1.8f;

        //Desligando motores e wings
        // The engines are the TGTurbineManager parts and the wings the TGSolid lifting surfaces.
        TGTurbineManager[] engines = FindObjectsOfType<TGTurbineManager>();
        // FindObjectsOfType searches every active object in the scene, so every active engine and
        // wing surface is switched off, not only this aircraft's.
        for (int i = 0; i < engines.Length; i++)
        {
            engines[i].enabled = false;
        }
        TGSolid[] wings = FindObjectsOfType<TGSolid>();
        for (int i = 0; i < wings.Length; i++)
        {
            if (wings[i].surface == TGSolid.Surface.Wing)
                wings[i].enabled = false;
        }

        // Set last, so Update starts following only once gameCamera and distance are ready.
        iniciouDestruicao = true;
    }
}
