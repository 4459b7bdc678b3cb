/*
 * Each frame counts how many child TGNovaWheel colliders are grounded. From that count it decides
 * whether the aircraft is airborne, grounded on three or more wheels, or touching at all. The
 * count drives touchdown road smoke, the rolling sound in cockpit and passenger views, and a water
 * check every two real seconds. Nothing runs in a scene whose name contains "menuscene" or before
 * Start has found the wheels.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TGWheelsManager : MonoBehaviour
{
    /// <summary>
    /// Jets use 150 and other types 50, so at 75 IAS the roll volume is 0.5 for a jet and full for
    /// the rest.
    /// </summary>
    private float rollDivisor = 1.0f;

    private int qtdeGrounded;
    [HideInInspector]
    public TGNovaWheel[] wheels;
    private int[] groundedWheel;
    public GameObject smokeGroundPrefab;//轮子滑在水平上的粒子效果
    private GameObject[] InstantiatedSmoke;
    private RoadSmokeManager[] roadSmoke;
    private AudioSource audioRoll;
    private int ctdAnyHit;
    private bool isMenuScene;
    private bool Started = false;
    private float TimeToCheckWater = 0;//water collision检测间隔计
    private const float DelayCheckWater = 2;//检测时间
    private int CountToInst = 0;
    private bool Smoke = false;
    private float TimeLastAltitude = 0;//高度变化检测计
    private const float delayLastAltitude = 0.25f;//检测时间
    private float LastHappenedAltitude = 0;
    /// <summary>
    /// Index of the highest-numbered wheel grounded in the last frame with contact; it keeps that
    /// value after liftoff and picks the wheel for the water check.
    /// </summary>
    private int lastGroundedWheel;

    public void Start()
    {
        isMenuScene = SceneManager.GetActiveScene().name.ToLower().Contains("menuscene");
        wheels = GetComponentsInChildren<TGNovaWheel>();
        audioRoll = TGAircraft.aircraft.aircraftCreator.soundRoll.GetComponent<AudioSource>();
        rollDivisor = TGAircraft.aircraft.aircraftInfo.aircraftType == TGAircraftBuilder.AircraftPadrao.Jato ? 150f : 50f;
        InstantiatedSmoke = new GameObject[wheels.Length];
        roadSmoke = new RoadSmokeManager[wheels.Length];
        Started = true;
    }

    //设置起落架状态
    public void setGearState(bool down)
    {
        TGAircraft.aircraft.gearDown = down;
    }

    private void Update()
    {
        // Reading wheels[0] requires at least one wheel under this object.
        if (isMenuScene || !Started || !wheels[0].Initied || TGAircraft.aircraft == null)
        {//场景|轮子关闭显示|轮子未初始化的环境下
            return;
        }

        TimeLastAltitude += Time.deltaTime;//延时
        if (TimeLastAltitude > delayLastAltitude)
        {
            // onSky reads the count from the previous frame, since this check runs before the
            // recount below.
            if (onSky())//当处于天空时
            {
                // Arms the smoke when the height differs by more than 0.5 from the last touchdown
                // smoke, checked once 0.25 s have passed since the last arming.
                if (Mathf.Abs(TGAircraft.aircraftTransform.position.y - LastHappenedAltitude) > 0.5f)//距离变化超过阈值
                {
                    Smoke = true;
                    TimeLastAltitude = 0;
                }
            }
        }

        ctdAnyHit++;
        if (wheels != null)
        {
            CountToInst = 0;
            qtdeGrounded = 0;
            bool hit = false;
            for (int i = 0; i < wheels.Length; i++)
            {
                if (wheels[i].TrueWheelCollider.isGrounded)
                {
                    qtdeGrounded++;
                    lastGroundedWheel = i;
                    if (Smoke)
                    {//粒子初始化
                        if (InstantiatedSmoke[i] == null)
                        {
                            // Caps new smoke objects at two per frame; further wheels without one
                            // get none this touchdown, because any started smoke disarms Smoke
                            // below.
                            CountToInst++;
                            if (CountToInst < 3)
                            {
                                InstantiatedSmoke[i] = TGStaticsAndTools.InstantiateAtZero(smokeGroundPrefab, wheels[i].transform);
                                roadSmoke[i] = InstantiatedSmoke[i].GetComponent<RoadSmokeManager>();

                                roadSmoke[i].StartProccess();
                                hit = true;
                            }
                        }
                        else
                        {
                            roadSmoke[i].StartProccess();
                            hit = true;
                        }
                    }
                }
            }

            if (hit)
            {
                // Records the height that the next arming is compared against.
                LastHappenedAltitude = TGAircraft.aircraftTransform.position.y;
                Smoke = false;
            }

            //轮子摩擦声音控制                   
            if (TGGameCamera.isCameraCockpit || TGGameCamera.isCameraPassanger)
            {
                float volume = TGAircraft.aircraft.IAS / rollDivisor;
                // Clamped to 0 to 1, and heard only while three or more wheels are down.
                volume = volume <= 0 ? 0 : volume >= 1 ? 1 : volume;
                audioRoll.volume = isGrounded() ? volume : 0;
            }
            else
            {
                audioRoll.volume = 0;
            }

            if (anyHitsGround())
            {
                // Unscaled time keeps the water check about every two real seconds at any
                // simulation speed, paused included.
                TimeToCheckWater += Time.unscaledDeltaTime;
                if (TimeToCheckWater > DelayCheckWater)
                {
                    WaterCollision.TestCollision(wheels[lastGroundedWheel].transform.position);
                    TimeToCheckWater = 0;
                }
            }
        }
    }
    //相关判断
    public bool onSky()
    {
        return qtdeGrounded == 0;
    }

    public bool isGrounded()
    {
        return qtdeGrounded >= 3;
    }

    public bool isGroundedTwoWheelsOrMore()
    {
        return qtdeGrounded >= 2;
    }

    public bool anyHitsGround()
    {
        bool a = qtdeGrounded > 0;
        ctdAnyHit = a ? 0 : ctdAnyHit;
        // Stays true for 150 Updates after the last contact, about 2.5 seconds at 60 frames per
        // second, so a short bounce does not stop the water check.
        a = ctdAnyHit < 150 ? true : a;
        return a;
    }
}
