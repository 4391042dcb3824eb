using UnityEngine;
using UnityEngine.SceneManagement;

public class CambioEscenas : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
    }
    /// <summary>
    /// Loads a scene by name; the name must be in the build settings.
    /// </summary>
    public void cambiarescena(string nombredeescena)
    {
        SceneManager.LoadScene(nombredeescena);
    }
    public void Salir()
    {
        Application.Quit();
    }
}
