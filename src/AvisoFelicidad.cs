/*
 * Shows a warning sprite while the Game component's happiness is at or below a set threshold,
 * rechecking every frame against the object tagged "Game" that Start finds once.
 */
using UnityEngine;

public class AvisoFelicidad : MonoBehaviour
{
	public int umbralFelicidad;
    public bool avisoFelicidad;

	public float alphaDobleAviso;
	public float alphaAviso;

    private bool hambre;
	private SpriteRenderer spr;
	private Color col;
    private GameObject game;
    // Use this for initialization
    void Start()
    {
		spr = GetComponent<SpriteRenderer>();
		col = spr.material.color;
		spr.enabled = false;
		col = new Vector4(col.r, col.g, col.b, alphaAviso);
        game = GameObject.FindGameObjectWithTag("Game");
    }

    // Update is called once per frame
    void Update()
    {
        // With umbralFelicidad 5, the sprite appears at happiness 5 and below.
        avisoFelicidad = game.GetComponent<Game>().Felicidad <= umbralFelicidad;

        spr.enabled = avisoFelicidad;

    }
}
