/*
 * Plays the thrust reverser clip and sound from the throttle sign: a negative throttle asks for
 * reverse, and anything else asks for stowed. setReverseStatus acts only when the request changes,
 * and it calls animateReverse. animateReverse flips reverseOn, plays the clip forward or backward,
 * fades the sound and blocks further toggles until Unblock. While reverseOn still differs from the
 * request, animateReverse calls itself again every 0.1 seconds.
 */
using UnityEngine;

public class ReverseManager : MonoBehaviour
{
    public AudioSource reverseSound;
    private bool changeState;
    private bool animating;
    private Animation animAircraft;
    public string animationName;
    public float speed = 0.1f;
    private bool reverseOn = false;//开启状态
    private bool reverseStatus;//目标状态

    private void Start()//逆推开启使用的动画和声音控制
    {
        animAircraft = gameObject.GetComponentInChildren<Animation>();
        reverseOn = false;
        reverseStatus = reverseOn;
    }

    void LateUpdate()
    {
        //根据油门决定控制的使用
        if (TGAircraft.aircraft == null)
        {
            return;
        }
        if (TGAircraftFacade.getThrottle() < 0)//油门
        {
            setReverseStatus(true);           
        }
        else
        {
            setReverseStatus(false);           
        }

    }

    void animateReverse()
    {
        // Both parts of the test require no running animation, so during one this call only
        // reaches the retry below.
        if ((!animating || (changeState && !animating)))
        {
            reverseOn = !reverseOn;
            changeState = false;
            if (reverseOn == false)
            {
                animAircraft[animationName].normalizedTime = 1.0f;
                animAircraft[animationName].speed = -speed;
                InvokeRepeating("fadeOutAudio", 0.05f, 0.05f);

            }
            else
            {
                animAircraft[animationName].normalizedTime = 0.0f;
                animAircraft[animationName].speed = speed;
                InvokeRepeating("fadeInAudio", 0.05f, 0.05f);
            }

            animating = true;
            animAircraft.Play(animationName);
            // The block lasts the clip length divided by speed, so a 2 second clip at 0.1 blocks
            // for 20 seconds.
            Invoke("Unblock", animAircraft[animationName].length / speed);
        }
        else
        {
            changeState = false;
        }

        // Catches a request that changed while the clip was playing, and keeps retrying until the
        // state matches it.
        if (reverseOn != reverseStatus)
        {
            Invoke("animateReverse", 0.1f);
        }
    }

    public void fadeInAudio()//声音的控制
    {
        if (!reverseSound.isPlaying)
        {
            reverseSound.Play();
            reverseSound.volume = 0;
        }
        // From silence, full volume takes 20 steps of 0.05 s, about one second; a sound already
        // playing fades up from its current volume.
        reverseSound.volume += 0.05f;
        if (reverseSound.volume >= 1.0f)
        {
            reverseSound.volume = 1.0f;
            CancelInvoke("fadeInAudio");
        }
    }

    public void fadeOutAudio()//声音的关闭
    {
        if (reverseSound.isPlaying)
        {
            // This is half the fade-in step, so fading out takes about two seconds. The source is
            // never stopped, so a later fade-in continues the same playback.
            reverseSound.volume -= 0.025f;
            if (reverseSound.volume <= 0.0f)
            {
                reverseSound.volume = 0;
                CancelInvoke("fadeOutAudio");
            }
        }
    }

    public void setReverseStatus(bool isOn)//状态控制
    {
        if (reverseStatus != isOn)
        {
            reverseStatus = isOn;
            animateReverse();
        }
    }

    public void Unblock()
    {
        animating = false;
    }
}
