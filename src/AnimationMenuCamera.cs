/*
 * Loops the menu camera through an array of waypoints with tweens. Each tween moves the camera's
 * position and rotation to the current waypoint over Speed seconds with the chosen ease, and its
 * completion callback moves on to the next waypoint.
 */
using UnityEngine;
using Holoville.HOTween;

public class AnimationMenuCamera : MonoBehaviour {
    public Transform[] Waipoints;

    public float Speed = 0.3f;

    public EaseType _Animation;

    Transform _transform;

    /// <summary>
    /// Starts at 1, so the first tween heads to the second waypoint. After the last waypoint the
    /// index wraps to 0.
    /// </summary>
    int WaypointIndex = 1;
	// Use this for initialization
	void Start () {
        _transform = transform;

        PlayAnimation();
        print(Waipoints.Length);
	}
	
	void PlayAnimation()
    {
        HOTween.To(_transform, Speed, new TweenParms()
            .Prop("position", Waipoints[WaypointIndex].position, false)
            .Prop("rotation", Waipoints[WaypointIndex].rotation, false)
            .Ease(_Animation)
            .OnComplete(NextWaypoint));
        print("sa");
    }
    void NextWaypoint()
    {       
        if(Waipoints.Length > WaypointIndex+1)
            WaypointIndex += 1;
        else
            WaypointIndex=0;

        PlayAnimation();               
    }	
}
