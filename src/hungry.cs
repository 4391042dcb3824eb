using UnityEngine;

public class hungry : MonoBehaviour
{
    private GameObject game;
    /// <summary>
    /// Prefab spawned once at this object's position and rotation when the object starts.
    /// </summary>
    public GameObject barra;
    // Start is called before the first frame update
    void Start()
    {
        game = GameObject.FindGameObjectWithTag("Game");
        Instantiate(barra, transform.position, transform.rotation);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
