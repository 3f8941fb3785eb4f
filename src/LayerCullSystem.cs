using UnityEngine;

public class LayerCullSystem : MonoBehaviour {
    public Camera Target;


    public int[] Layers;
    public float[] MinDistance;

    float[] Array;
    void Start()
    {
        // One entry per layer, 32 in total; unlisted layers stay 0, which means the camera's far
        // clip. Layers and MinDistance are parallel arrays, and layer values must be 0 to 31.
        Array = new float[32];
        for(int i = 0; i < Layers.Length; i++)        
            Array[Layers[i]] = MinDistance[i];
        

        Target.layerCullDistances = Array;
    }
}
