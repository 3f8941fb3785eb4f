// Stand-in for the UFPS library: the player controller and camera, the timer and the time-scale
// utility that the scripts use.
using System;
using System.Collections;
using UnityEngine;

public class vp_FPController : MonoBehaviour
{
    public bool isMove = true;
    Vector3 push;
    float fallSpeed;

    /// <summary>A push, in units per 0.02 s step, that fades away.</summary>
    public void AddForce(Vector3 force) => push += force;

    public void Stop()
    {
        push = Vector3.zero;
        fallSpeed = 0;
    }

    /// <summary>While isMove, moves the player's CharacterController by the pushes and by gravity.</summary>
    void Update()
    {
        if (!isMove)
            return;
        CharacterController controller = GetComponent<CharacterController>();
        fallSpeed -= 9.81f * Time.deltaTime;
        controller.Move((push * 50 + Vector3.up * fallSpeed) * Time.deltaTime);
        push = push * (1 - Mathf.Clamp01(5 * Time.deltaTime));
        if (controller.isGrounded)
            fallSpeed = 0;
    }
}

public class vp_FPCamera : MonoBehaviour
{
    public float RenderingFieldOfView { set => GetComponent<Camera>().fieldOfView = value; }
}

public static class vp_Timer
{
    /// <summary>Calls back that much game time later, from the frame loop.</summary>
    public static void In(float seconds, Action callback) => Host.StartCoroutine(Wait(seconds, callback));

    static IEnumerator Wait(float seconds, Action callback)
    {
        yield return new WaitForSeconds(seconds);
        callback();
    }
}

public static class vp_TimeUtility
{
    static float scaleBeforePause = 1;

    /// <summary>True stops time; false puts back the scale from before.</summary>
    public static bool Paused
    {
        set
        {
            if (value)
                scaleBeforePause = Time.timeScale;
            Time.timeScale = value ? 0 : scaleBeforePause;
        }
    }

    /// <summary>Moves the time scale a step toward the target; the speed is the share of the way taken.</summary>
    public static void FadeTimeScale(float target, float speed) => Time.timeScale = Mathf.Lerp(Time.timeScale, target, speed);
}
