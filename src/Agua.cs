using UnityEngine;

public class Agua : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Pushes the player back along the opposite of the current input axes, so entering water
    /// undoes roughly one unit of movement.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.gameObject.tag == "Player")
        {
            float moveHorizontal = Input.GetAxis("Horizontal");
            float moveVertical = Input.GetAxis("Vertical");
            // The player object must carry a movement component or this lookup throws.
            float vel = other.gameObject.GetComponent<movement>().vel;
            other.gameObject.transform.Translate(new Vector3(moveHorizontal * (-1), moveVertical * (-1), 0));

        }
    }
}
