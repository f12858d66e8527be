using UnityEngine;

/// <summary>
/// Base class for stage hazards. It holds the damage value that subclasses share.
/// </summary>
public class StageHazardController : MonoBehaviour {

	public float damage;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
