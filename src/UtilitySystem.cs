using UnityEngine;

/// <summary>
/// Both Unity callbacks are empty, so attaching this component changes no behaviour.
/// </summary>
public class UtilitySystem : MonoBehaviour
{
	// Use this for initialization
	private void Start ()
	{
	}

	// Update is called once per frame
	private void Update ()
	{
	}
}
