using UnityEngine;

public class movement : MonoBehaviour {

    public float vel;
    public bool stop = false;

    private void FixedUpdate()
    {
        // Moves vel units per second along both axes, scaled by this step's delta time; holds
        // still while stop is set, as it is while the shop is open.
        if (stop) return;
        float horizontal = Input.GetAxis("Horizontal") * vel * Time.deltaTime;
        float vertical = Input.GetAxis("Vertical") * vel * Time.deltaTime;
        transform.Translate(horizontal, vertical, 0);
    }
}
