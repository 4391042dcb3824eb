using UnityEngine;
using UnityEngine.UI;

public class BarraHungry : MonoBehaviour
{
    private Game game;
    private GameObject bar;

    private Image img;

    // Use this for initialization
    void Start()
    {
        game = GameObject.FindGameObjectWithTag("Game").GetComponent<Game>();
        // The first child must hold the Image whose fill shows hunger.
        bar = transform.GetChild(0).gameObject;
        img = bar.GetComponent<Image>();
    }

    // Update is called once per frame
    void Update()
    {

        // Fill is hunger over its maximum, e.g. 10 of 25 gives 0.4.
        img.fillAmount = ((float)game.Hambre / game.maxHambre);

    }
}
