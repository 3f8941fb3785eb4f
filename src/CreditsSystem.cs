/*
 * Scrolls a credits panel upward while Enable is set and lets a press-and-drag push it. The
 * panel's height wraps between the start and finish positions, so the scroll loops.
 */
using UnityEngine;

public class CreditsSystem : MonoBehaviour {

    public Vector3 StartPositon;
    public Vector3 FinishPosition;

    Transform target;

    public bool Enable;
    public float Speed = 0.3f;

    float DragSpeed;

    bool isDrag;
	void Start () 
    {
        target = transform;
        target.localPosition = StartPositon;
	}
	

	void Update () 
    {
        if (Enable)
        {
            if (!isDrag)
            {
                // After release, the leftover drag speed adds DragSpeed/20 per frame on top of the
                // steady scroll, and the lerp toward 0 makes that push die away.
                target.Translate(0, DragSpeed/20 + Speed * Time.deltaTime, 0);
                DragSpeed = Mathf.Lerp(DragSpeed, 0, Time.deltaTime * 2);
            }
            else           
                target.Translate(0, DragSpeed * Time.deltaTime, 0);

            
        }

        // Rising past the finish height jumps back to the start, and dragging below the start
        // jumps to the finish, so the panel wraps in both directions.
        if (target.localPosition.y > FinishPosition.y)
            target.localPosition = StartPositon;

        if (target.localPosition.y < StartPositon.y)
            target.localPosition = FinishPosition;
	}

    public void OnStart()
    {
        Enable = true;        
    }
    public void OnFinish()
    {
        Enable = false;
        target.localPosition = StartPositon;
    }

    void OnDrag(Vector2 delta)
    {       
        // Eases toward a fifth of the vertical drag delta instead of setting it directly, which
        // smooths uneven drags.
        DragSpeed = Mathf.Lerp(DragSpeed, delta.y/5, Time.deltaTime );
    }
    void OnPress(bool isPressed)
    {
        isDrag = isPressed;
    }
	
}
