/*
 * Builds a 32-entry table of cull distances, one per layer, from the paired Layers and MinDistance
 * arrays (MinDistance[i] applies to layer Layers[i]) and assigns it to the camera. Layers that are
 * not listed keep 0, which means the far clip plane.
 */
using UnityEngine;

public class LayerCullSystem : MonoBehaviour {
    public Camera Target;


    public int[] Layers;
    public float[] MinDistance;

    float[] CullDistances;
    void Start()
    {
        CullDistances = new float[32];
        for(int i = 0; i < Layers.Length; i++)        
            CullDistances[Layers[i]] = MinDistance[i];
        

        Target.layerCullDistances = CullDistances;
    }
}
