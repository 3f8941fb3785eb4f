/*
 * Plays a hit sound when the body starts a collision and, if isForce is set, pushes it along its
 * velocity as each contact ends.
 */
using UnityEngine;

public class SphereRootScript : MonoBehaviour {

public bool isForce;
public float ForceAdded;	

	Transform mTransform;
	Rigidbody mRigidbody;
	// Use this for initialization
	void Start () {
		mTransform = transform;
        mRigidbody = mTransform.GetComponent<Rigidbody>();
	}
	
	void OnCollisionEnter(Collision collision) {
		AudioController.Play ("Spherehit",mTransform.position, null);
	}
	void OnCollisionExit(Collision collision) {
	if (isForce) {
	// For example, velocity (2,0,0) with ForceAdded 0.5 gives an impulse of (1,0,0).
	mRigidbody.AddForce (mRigidbody.velocity*ForceAdded, ForceMode.Impulse);
	}
	}
}
