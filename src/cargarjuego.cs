using UnityEngine;

public class cargarjuego : MonoBehaviour
{
    public float tiempo = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Counts seconds since this component started; after about 1.9 seconds the main menu scene
        // is loaded.
        tiempo = tiempo + Time.deltaTime;

        if (tiempo >=1.9 ){

            Application.LoadLevel("Main_Menu");
        }
        
    }
}
