using UnityEngine;

/// <summary>
/// Base for an animated extra part that is toggled by clicked(). It plays the aircraft's last
/// animation forward or backward, using the gear sound.
/// </summary>
public abstract class TGExtra : TGAircraftDependency
{
    public bool isLocked;
    [HideInInspector]
    bool inited = false;
    /// <summary>
    /// Incremented once per init, so after init it is one higher than the inspector value.
    /// </summary>
    public int indiceAnimation = 0;
    private AudioSource gearSound;
    private static int EXTRA_DOWN = 1;
    private static int EXTRA_UP = 2;
    private static int EXTRA_DOWN_TO_UP = 3;
    private static int EXTRA_UP_TO_DOWN = 4;
    private int EXTRA_STATE;
    bool changeState = false;
    bool animating = false;
    Animation animAircraft;
    bool gearDown;
    string animationName;
    private float speed = 0.1f;

    public abstract void On();
    public abstract void Off();
    public abstract void initExtra();

    /// <summary>
    /// Calling this more than once is harmless, because init guards itself.
    /// </summary>
    public override void aircraftOnScene()
    {
        init();
    }

    /// <summary>
    /// Returns the previous flag and sets it in the same step, so only the first caller gets false.
    /// </summary>
    public bool alreadyInited()
    {
        bool wasInited = inited;
        inited = true;
        return wasInited;
    }

    public void init()
    {
        if (alreadyInited())
        {
            return;
        }

        animAircraft = this.gameObject.GetComponentInChildren<Animation>();

        // Shares the gear's AudioSource, so Unblock stopping it also stops any gear sound that is
        // playing.
        gearSound = TGAircraft.aircraft.gearManager.gearSound;

        //Do not change this
        EXTRA_STATE = EXTRA_DOWN;


        gearDown = false;

        // Uses the last entry of animationNames. An empty array would throw here.
        animationName = TGAircraft.aircraft.airplaneController.animationNames[TGAircraft.aircraft.airplaneController.animationNames.Length - 1]; //last animation from aircraft

        indiceAnimation++;
        initExtra();

        // The speed is read one second later. Until then the default of 0.1 is used.
        Invoke("updateSpeed", 1.0f);
    }

    void updateSpeed()
    {
        // This is the reciprocal of the clip's current speed. For example, a clip speed of 2 gives
        // 0.5. A speed of 0 gives infinity.
        speed = 1 / animAircraft[animationName].speed; //calc animation speed from the clip's speed
    }



    /// <summary>
    /// Metodo que eh chamada quando tenta abaixar ou levantar o trem de pouso,
    /// cancela ele depois de 1 segundo
    /// </summary>
    public void tryingToSetGear()
    {
        Invoke("cancelGPressed", 1.0f);
    }

    private void cancelGPressed()
    {

    }


    public void Unblock()
    {
        // Runs once the animation time has elapsed. It moves a transitional state to its final
        // state.
        animating = false;
        isLocked = false;

        gearSound.Stop();

        if (EXTRA_STATE == EXTRA_UP_TO_DOWN)
        {
            EXTRA_STATE = EXTRA_DOWN; //tem que ficar em baixo, ou ele vai ficar mudando de estado
        }
        else if (EXTRA_STATE == EXTRA_DOWN_TO_UP)
        {
            EXTRA_STATE = EXTRA_UP; //tem que ficar em cima, ou ele vai ficar mudando de estado
        }

    }




    /// <summary>
    /// Method that is called when trying to change the gear position
    /// </summary>
    public void clicked() {

        // Because the second clause also needs animating to be false, this reduces to "not
        // animating".
        if (animating==false || (changeState == true && animating == false))
        {

            isLocked = true;
            if (gearDown)
            {
                // When reversing, the clip starts at its end and plays backward.
                animAircraft[animationName].normalizedTime = 1;
                animAircraft[animationName].speed = -speed; //change for play backwards

                EXTRA_STATE = EXTRA_UP_TO_DOWN;

                this.Off();
                
            }
            else
            {
                animAircraft[animationName].normalizedTime = 0;
                animAircraft[animationName].speed = speed;

                EXTRA_STATE = EXTRA_DOWN_TO_UP;

                this.On();

            }

            gearSound.volume = 2.0f;
            gearSound.Play();


            animating = true;
            // gearDown only flips here. The first click therefore plays forward and calls On.
            gearDown = !gearDown;
            changeState = false;

            animAircraft.Play(animationName);

            // Waits for the clip length divided by speed. For example, a 2 second clip with speed
            // 0.5 waits 4 seconds.
            Invoke("Unblock", (animAircraft[animationName].length / speed)); // Time will be set by the animation length


        }
        else
        {
            // A click during the animation is ignored and the lock is released.
            changeState = false;
            isLocked = false;
        }


    }
}
