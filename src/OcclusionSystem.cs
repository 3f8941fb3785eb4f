/*
 * Holds a target object, a layer number and a distance as settings, with no behavior of its own.
 */
using UnityEngine;
public class OcclusionSystem : MonoBehaviour 
{
    public GameObject Target;
    public int LayerTarget;
    public float MinDistance;

    GameObject Root;


  
}
