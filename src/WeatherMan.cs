/*
 * Every frame, sets its SpriteRenderer to the sprite for the static Game.weather, loaded from
 * Resources. A weather value not handled by the switch leaves the previous sprite in place.
 */
using UnityEngine;


public class WeatherMan : MonoBehaviour
{
    SpriteRenderer spriteRen;    

	// Use this for initialization
	void Start () {
        // Update uses this cached renderer, so the object needs a SpriteRenderer.
        spriteRen = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        // The sprite is loaded and assigned every frame, even when the weather has not changed.
        switch (Game.weather)
        {
            case Globales.Weather.Sunny:                
                spriteRen.sprite = Resources.Load<Sprite>("Sprites/Clima/sol");
                break;
            case Globales.Weather.Rainy:
                spriteRen.sprite = Resources.Load<Sprite>("Sprites/Clima/lluvia");
                break;
            case Globales.Weather.Windy:
                spriteRen.sprite = Resources.Load<Sprite>("Sprites/Clima/viento");
                break;
            case Globales.Weather.Snowy:
                spriteRen.sprite = Resources.Load<Sprite>("Sprites/Clima/nieve");
                break;
        }
    }
}
