using UnityEngine;

/// <summary>
/// Steps the flaps one index at a time through a single animation clip. Each step runs until the
/// clip time matches the target index.
/// </summary>
public class FlapManager : MonoBehaviour {


    private static int FLAP_EQUAL = 0;
    private static int FLAP_UP = 1;
    private static int FLAP_DOWN = 2;

    /// <summary>
    /// Angles to update all the time
    /// </summary>
    public float[] flaps;

    /// <summary>
    /// Current flap on the list above
    /// </summary>
    private int flap;

    /// <summary>
    /// Which flap to be
    /// </summary>
    [HideInInspector]
    public int flapToBe;

    /// <summary>
    /// Counter of flap animation ticks
    /// </summary>
    int ctd;

    /// <summary>
    /// Quantity of positions of flaps to rotate them
    /// </summary>
    int qtde;

    /// <summary>
    /// Speed of flaps
    /// </summary>
    public float speed = 0.1f;

    public AudioSource flapSoundStart;
    public AudioSource flapSoundLoop;
    public AudioSource flapSoundEnd;

    float time;
    bool blocked;
    
    float lenght;

    /// <summary>
    /// Animation by C# code
    /// </summary>
    [HideInInspector]
    private Animation animAirplane;
    public string animationName;

    // Use this for initialization
    void Start () {

        flapToBe = flap;
        animAirplane = this.gameObject.GetComponentInChildren<Animation>();

         // Needs at least two entries. With one, the step time divides by zero.
         qtde = flaps.Length;

        // Waits one second before reading the clip length and starting the ticks, every 0.1
        // seconds.
        Invoke("initFlap", 1.0f);
    }

    void initFlap()
    {
        // Real seconds for a full sweep. For example, a 1 second clip at speed 0.1 takes 10
        // seconds.
        lenght = animAirplane[animationName].length / speed;

        
        this.InvokeRepeating("animarFlaps", 0.1f, 0.1f);
    }


    /// <summary>
    /// Get the angle in degrees of current flap;
    /// </summary>
    /// <returns></returns>
    public float getFlapAngle()
    {
        return flaps[flap];
    }


    /// <summary>
    /// Get the angle from current flap in the range 0 to 1 (0 is 0;  1 is max angle of rotation of flap)
    /// </summary>
    /// <returns></returns>
    public float getFlapAngle0To1()
    {             
        // The last entry is treated as the maximum angle. If it is 0, this divides by zero.
        return flaps[flap] / flaps[flaps.Length - 1];
    }

    /// <summary>
    /// Go to next flap
    /// </summary>
    public void nextFlap()
    {
        // Clamped to the last index.
        flapToBe = (flapToBe + 1 >= (flaps.Length)) ? (flaps.Length - 1) : flapToBe+1;
    }

    /// <summary>
    /// Go to previous flap
    /// </summary>
    public void previousFlap()
    {
        // Clamped to zero.
        flapToBe = (flapToBe - 1 <= 0) ? 0 : flapToBe-1;
    }


    public void setFlap(int newFlap)
    {
        // Clamped to the flap list's indices.
        flapToBe = Mathf.Clamp(newFlap, 0, flaps.Length - 1);
    }


    private void animarFlaps()
    {
        ctd++;

        int direction = FLAP_EQUAL;
        


        // While blocked, requests wait. Only one step animates at a time.
        if (flapToBe != flap && !blocked)
        {
            if (flapToBe > flap)
            {
                direction = FLAP_UP;
            }
            else if (flapToBe < flap)
            {
                direction = FLAP_DOWN;
            }
            if (direction != FLAP_EQUAL)
            {
                

                this.blocked = true;
                int flapLast = flap;
                if (direction == FLAP_UP)
                {
                    flap = flap + 1 >= qtde ? flap : flap + 1; //if plus 1 greater o equal to quantity, keep the flap, else increase flap by 1
                }
                else
                {
                    flap = flap - 1 <= 0 ? 0 : flap - 1; //if minus 1 less or equal than 0, keep the flap, else decrease flap by 1
                }

                // Target clip time for the new index. For example, with 5 flaps, index 2 gives
                // 0.5.
                float nextTimeToStop = flap * (1.0f / (qtde - 1));

                this.CancelInvoke("pararFlap");
                // Stops after the time gap multiplied by the full sweep length. For example, from
                // 0.25 to 0.5 with a 10 second sweep takes 2.5 seconds.
                this.Invoke("pararFlap", Mathf.Abs(time - nextTimeToStop) *lenght);

                // At either end, the clip time is snapped to 0 or 1 instead of using the saved
                // time.
                animAirplane[animationName].normalizedTime = (flapLast == 0 ? 0 : (flapLast == qtde - 1 ? 1 : time));

                if (direction == FLAP_UP)
                {
                    animAirplane[animationName].speed = speed;
                }
                else
                {
                    animAirplane[animationName].speed = -speed;
                }
                animAirplane.Play(animationName);

                if (!flapSoundLoop.isPlaying)
                {
                    flapSoundStart.Play();
                    flapSoundLoop.Play();
                  
                }
                // Cancels a pending stop so that the loop sound continues across chained steps.
                this.CancelInvoke("StopSounds");
            }
        }

        // In the cockpit view the loop is quieter and lower in pitch. All three sounds share its
        // volume.
        if (!TGGameCamera.isCameraCockpit)
        {
            flapSoundLoop.pitch = 1.0f;
            flapSoundLoop.volume = 1.0f;

            flapSoundStart.volume = flapSoundLoop.volume;
            flapSoundEnd.volume = flapSoundLoop.volume;
        }
        else if(TGGameCamera.isCameraCockpit)
        {
            flapSoundLoop.pitch = .8f;
            flapSoundLoop.volume = 0.4f;

            flapSoundStart.volume = flapSoundLoop.volume;
            flapSoundEnd.volume = flapSoundLoop.volume;
        }
       
    }

    void StopSounds()
    {
        flapSoundLoop.Stop();
        flapSoundEnd.Play();
    }

    public void pararFlap()
    {
        // Saves the reached clip time as the start point of the next step.
        time = animAirplane[animationName].normalizedTime;

        animAirplane.Stop(animationName);
        this.Invoke("StopSounds", 0.2f);
        blocked = false;
    }

}
