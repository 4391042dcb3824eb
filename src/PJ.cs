using UnityEngine;

public class PJ : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    private void FixedUpdate()
    {
     // Moves 10 units per second horizontally, scaled by this step's delta time.
     float horizontal = Input.GetAxis("Horizontal") * 10;
        horizontal *= Time.deltaTime;
        transform.Translate(horizontal, 0, 0);
    }
}
