using UnityEngine;
using Holoville.HOTween;

public class AnimationMenuCamera : MonoBehaviour {
    public Transform[] Waipoints;

    public float Speed = 0.3f;

    public EaseType _Animation;

    Transform _transform;

    /// <summary>
    /// Starts at 1, so the first tween goes to the second waypoint; the array needs at least two
    /// entries.
    /// </summary>
    int i = 1;
	// Use this for initialization
	void Start () {
        _transform = transform;

        PlayAnimation();
        print(Waipoints.Length);
	}
	
	void PlayAnimation()
    {
        // Speed is each leg's duration in seconds; false means the targets are absolute, not
        // relative.
        HOTween.To(_transform, Speed, new TweenParms()
            .Prop("position", Waipoints[i].position, false)
            .Prop("rotation", Waipoints[i].rotation, false)
            .Ease(_Animation)
            .OnComplete(NextWaypoint));
        print("sa");
    }
    void NextWaypoint()
    {       
        // Wraps after the last waypoint: with three waypoints the order is 1, 2, 0, 1 and so on.
        if(Waipoints.Length > i+1)
            i += 1;
        else
            i=0;

        PlayAnimation();               
    }	
}
