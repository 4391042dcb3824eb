/*
 * Shows a warning sprite while the Game component's hunger value is at or below a set threshold,
 * rechecking every frame against the object tagged "Game" that Start finds once.
 */
using UnityEngine;

public class AvisoHambre : MonoBehaviour
{
    public int umbralHambre;
    public bool avisoHambre;

	public float alphaDobleAviso;
	public float alphaAviso;

    private bool felicidad;
    private SpriteRenderer spr;
    private Color col;
    private GameObject game;
    // Use this for initialization
    void Start()
    {
        spr = GetComponent<SpriteRenderer>();
        col = spr.material.color;
		col = new Vector4(col.r, col.g, col.b, alphaAviso);
        spr.enabled = false;
        game = GameObject.FindGameObjectWithTag("Game");
    }

    // Update is called once per frame
    void Update()
    {
        // Hunger counts down in Game, so with umbralHambre 5 the warning shows from 5 down to 0.
        avisoHambre = game.GetComponent<Game>().Hambre <= umbralHambre;

        spr.enabled = avisoHambre;

    }
}
