/*
 * Throws a physics sphere from the player, records its path, shows that path as a particle effect,
 * and can fly the player along it. Update reads ButtonA and ButtonB and moves Stage between Move,
 * CastSphere, MoveWithArray and FlyPlayer. While Stage is CastSphere, a coroutine samples the
 * sphere's position. Stopping the cast stores those samples relative to the launch pose. Starting
 * a flight maps them onto the player's current pose, and UpdateFlyPlayer walks the player through
 * them frame by frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Holoville.HOTween;

public class Sphere : MonoBehaviour {
    public enum StageList {
    Move,
    CastSphere,
    MoveWithArray,
    FlyPlayer
    };
    public StageList Stage;
    public Rigidbody CastObject;
    public Transform StartCastSpherePosition;
    private GameObject StartCastPosition;
    public Mesh PathEffectMesh;
    public ParticleSystem PathEffect;
    /// <summary>
    /// Path samples in launch-pose local space, used as the particle mesh vertices.
    /// </summary>
    private Vector3[] PathPositionVector;
    /// <summary>
    /// Index of the FlyPosition point the player is heading for; reset to 0 when a flight ends.
    /// </summary>
    private int FlyPositionIndex;
    private Vector3 StopFlyForce;
    /// <summary>
    /// Helper that moves toward each path point at FlySpeed; the player controller then follows it.
    /// </summary>
    private GameObject SmoothFlyPlayer;
    /// <summary>
    /// World positions of the sphere sampled during a cast, capped at MaxCointPosition.
    /// </summary>
    private List<Vector3> CastSpherePosition = new List<Vector3>();
    private Transform Player;
    private vp_FPController PlayerScript;
    private Camera PlayerCamera;
    private CharacterController PlayerController;
    private float timeCast = 0;
    public vp_FPCamera FPCamera;
    /// <summary>
    /// Set in Start; the static event methods act through it.
    /// </summary>
    private static Sphere instance;
    
    //API
    public bool SaveCastPosition = true;
    /// <summary>
    /// Cleared when a flight starts and set again only once the player is grounded in Move or
    /// MoveWithArray, allowing one flight per landing.
    /// </summary>
    public bool isFly = true;
    public float SavePeriodPositon = 0.03f;
    public int MaxCointPosition = 100;
    public float SphereSpeed = 15;
    
    public float FlySpeed = 15;
    public float PathSpeed = 15;
    public Vector3 StandartPathEffectPosition = new Vector3(1.5f, 1, 0);
    
    private List<Vector3> PathPosition = new List<Vector3>();
    /// <summary>
    /// PathPosition mapped into world space from the player's pose when the flight starts.
    /// </summary>
    private List<Vector3> FlyPosition = new List<Vector3>();
    
    
    void Start() {
        instance = this;
        // Holds a snapshot of the launch position and player rotation; recorded points are stored
        // relative to it.
        StartCastPosition = new GameObject("_StartCastPosition");
        SmoothFlyPlayer = new GameObject("_SmoothFlyPlayer");
        Player = transform;
        PlayerCamera = GetComponentInChildren<Camera>();
        PlayerScript = GetComponent<vp_FPController>();
        PlayerController = GetComponent<CharacterController>();
        
        
        // Disables collisions between layers 8 and 30 for the whole physics scene.
        Physics.IgnoreLayerCollision(8, 30);
    }

    void Update () {
        // ButtonA launches a sphere from either moving stage, or ends a cast in progress.
        if (bTouch.GetTouchUpState2("ButtonA")) {
            if (Stage == StageList.Move || Stage == StageList.MoveWithArray)
                StartCastSphere();
            else
            if (Stage == StageList.CastSphere)
                StopCastSphere();
        }
        
        // ButtonB starts a flight when MoveWithArray and isFly allow it, ends a flight with
        // momentum, or ends a cast.
        if (bTouch.GetTouchUpState2("ButtonB")) {
            if (Stage == StageList.MoveWithArray && isFly) {
                FPCamera.RenderingFieldOfView = 70;
                AudioController.Play("SphereWind", Player);
                    StartFlyPlayer();
            } else
            if (Stage == StageList.FlyPlayer) {
                FPCamera.RenderingFieldOfView = 60;
                StopFlyPlayer(true);
            } else
            if (Stage == StageList.CastSphere)
                StopCastSphere();
        }
        
        if (isFly == false)
            if (Stage == StageList.Move || Stage == StageList.MoveWithArray) {
                if (PlayerController.isGrounded)
                isFly = true;
            }
        UpdateFlyPlayer();
    }
    
    #region Cast
    void StartCastSphere() {
        Stage = StageList.CastSphere;
        timeCast = Time.time;
        // The launch pose is captured before the sphere moves, so StartPathEffect can express
        // every sample relative to it.
        StartCastPosition.transform.position = StartCastSpherePosition.position;
        StartCastPosition.transform.rotation = Player.rotation;
        
        CastObject.transform.position = StartCastSpherePosition.position;
        CastObject.isKinematic = false;
        CastObject.velocity = StartCastSpherePosition.forward * SphereSpeed;
        
        CastSpherePosition.Clear();
        PathEffect.Stop();
        PathEffect.Clear();
        StartCoroutine(AddSpherePosition());
        
    }
    void StopCastSphere() {
    // Requests within 0.5 seconds of the launch are ignored.
    if (timeCast + 0.5f< Time.time) {
        HOTween.To(CastObject.transform, 0.2f, new TweenParms()
              .Prop("localScale", Vector3.zero)
              .Ease(EaseType.EaseInOutCubic)
             .OnComplete(HoStopCastSphere));
        StartPathEffect();
    }
    
    }
    
    void HoStopCastSphere() {
            // Parks the sphere far away as kinematic and restores its 0.3 scale for the next
            // launch.
            CastObject.transform.position = new Vector3(2000,0,0);
        CastObject.transform.localEulerAngles = Vector3.zero;
            CastObject.isKinematic = true;
            CastObject.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            CastObject.Sleep();
        if (SaveCastPosition)
            Stage = StageList.MoveWithArray;
        else 
            Stage = StageList.Move;
            
    }
    
    IEnumerator AddSpherePosition() {
        while (Stage == StageList.CastSphere) {
            yield return new WaitForSeconds(SavePeriodPositon);
        // Once MaxCointPosition samples exist, each later tick calls StopCastSphere instead of
        // recording.
        if (CastSpherePosition.Count < MaxCointPosition) {
            if (SaveCastPosition) {
                    CastSpherePosition.Add(CastObject.position);
                }
            } else {
                StopCastSphere();
            }
        }
    }
    #endregion
    
    void StartPathEffect() {
        if (PathEffect.gameObject.layer != 0)
        PathEffect.gameObject.layer = 0;
        PathPosition.Clear();
        if (CastSpherePosition.Count > 0) {
            // The array holds one fewer point than was recorded, so the last sample is dropped;
            // with one sample it is empty.
            PathPositionVector = new Vector3[CastSpherePosition.Count - 1];
            for (int a = 0; a < PathPositionVector.Length; a++) {
                // For example, a sample 3 units ahead of the launch point along the facing
                // direction becomes (0,0,3), whatever the player's later rotation.
                PathPositionVector[a] = StartCastPosition.transform.InverseTransformPoint(CastSpherePosition[a]);
                PathPosition.Add(StartCastPosition.transform.InverseTransformPoint(CastSpherePosition[a]));
            }
            
            PathEffectMesh.vertices = PathPositionVector;
            PathEffectMesh.RecalculateBounds();
            PathEffect.Play();
        
        
        }
    }
    
    /// <summary>
    /// Offsets the effect from StandartPathEffectPosition; for example, vector (0,0.5,0) gives
    /// (1.5,1.5,0). Ignored during a flight, when the effect is detached.
    /// </summary>
    public void UpdatePathEffectPosition(Vector3 vector) {
        if (Stage != StageList.FlyPlayer)
        PathEffect.transform.localPosition = new Vector3(StandartPathEffectPosition.x + vector.x, StandartPathEffectPosition.y + vector.y, StandartPathEffectPosition.z + vector.z);
    }
    
    
    
    #region Fly
    void StartFlyPlayer() {
        Stage = StageList.FlyPlayer;
        PlayerScript.Stop();
        PlayerScript.isMove = false;
        
        
        isFly = false;
        FlyPosition.Clear();
        for (int a = 0; a < PathPosition.Count; a++) {
            // Replays the stored path relative to where the player stands and faces now.
            FlyPosition.Add(Player.TransformPoint(PathPosition[a]));
        }
        SmoothFlyPlayer.transform.position = Player.position;
        // Detaching keeps the effect fixed in the world while the player travels along it.
        PathEffect.transform.parent = null;
    }
    
    
    void UpdateFlyPlayer(){
    if (Stage == StageList.FlyPlayer) {
    if (FlyPositionIndex != FlyPosition.Count - 1) {
        // Targets sit one unit above each point; MoveTowards lands exactly on a target once within
        // reach, and then the next point is chosen.
        if (SmoothFlyPlayer.transform.position == FlyPosition[FlyPositionIndex] + Vector3.up) {
            FlyPositionIndex++;
        }
        SmoothFlyPlayer.transform.position = Vector3.MoveTowards(SmoothFlyPlayer.transform.position, FlyPosition[FlyPositionIndex] + Vector3.up, Time.deltaTime * FlySpeed);
        // Moving the controller by the gap keeps collisions applied to the player.
        PlayerController.Move(SmoothFlyPlayer.transform.position - Player.position);
       // If the player is blocked and falls 10 or more units behind the helper, the flight ends.
       if (Vector3.Distance(SmoothFlyPlayer.transform.position, Player.position) >= 10) {
                StopFlyPlayer(true);
       }
    } else {
        StopFlyPlayer(true);
    }
    }
    }
    
    void StopFlyPlayer(bool isForce) {
        Stage = StageList.MoveWithArray;
        AudioController.Stop("SphereWind", 0.5f);
        if(isForce)
            StopFlyForce = FlyPositionIndex > 0 ? (FlyPosition[FlyPositionIndex] - FlyPosition[FlyPositionIndex -1])/5.5f : Vector3.zero;
        FlyPositionIndex = 0;
        // Reattaches the effect, undoing the detach done in StartFlyPlayer.
        PathEffect.transform.parent = Player;
        PathEffect.transform.localEulerAngles = Vector3.zero;
        if(isForce)
            PlayerScript.AddForce(StopFlyForce);
        PlayerScript.isMove = true;
    }
    
    #endregion
    
    #region Events
    
    /// <summary>
    /// Ends a flight without the exit force.
    /// </summary>
    public static void StopFly() {
    if (instance.Stage == StageList.FlyPlayer)
        instance.StopFlyPlayer(false);
    }
    
    public static void StopSphere() {
    if (instance.Stage == StageList.CastSphere)
        instance.StopCastSphere();
    }
    #endregion
}
