using UnityEngine;

public class SphereRootScript : MonoBehaviour {

public bool isForce;
public float ForceAdded;	

	Transform p;
	Rigidbody r;
	// Use this for initialization
	void Start () {
		p = transform;
        r = p.GetComponent<Rigidbody>();
	}
	
	void OnCollisionEnter(Collision collision) {
		AudioController.Play ("Spherehit",p.transform.position, null);
	}
	/// <summary>
	/// On leaving a contact, the ball gets an impulse along its velocity, scaled by ForceAdded.
	/// </summary>
	void OnCollisionExit(Collision collision) {
	if (isForce) {
	r.AddForce (r.velocity*ForceAdded, ForceMode.Impulse);
	}
	}
}
