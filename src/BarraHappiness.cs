using UnityEngine;
using UnityEngine.UI;

public class BarraHappiness : MonoBehaviour
{
    private Game game;
    private GameObject bar;

    private Image img;

    // Use this for initialization
    void Start()
    {
        game = GameObject.FindGameObjectWithTag("Game").GetComponent<Game>();
        // The first child must hold the Image whose fill shows happiness.
        bar = transform.GetChild(0).gameObject;
        img = bar.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {

        // Fills against a fixed 30, so happiness 15 gives half a bar; values above 30 clamp to
        // full.
        img.fillAmount = ((float)game.Felicidad / 30);

    }
}
