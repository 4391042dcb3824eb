using UnityEngine;

/// <summary>
/// Has no behaviour, so attaching it to an object changes nothing.
/// </summary>
public class test : MonoBehaviour {


	// Use this for initialization
	void Start () {
		 
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
