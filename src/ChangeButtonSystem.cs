/*
 * Restores this object's local position from a Vector3 saved under its name plus "Position", and
 * uses zero if nothing is saved.
 */
using UnityEngine;

public class ChangeButtonSystem : MonoBehaviour {

    Transform mTransform;
	// Use this for initialization
	void Start () {
        mTransform = transform;
        mTransform.localPosition = PlayerPrefsPlus.GetVector3(mTransform.name + "Position", Vector3.zero);
	}
	
    void OnDrag()
    {

    }
}
