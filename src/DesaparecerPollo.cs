using UnityEngine;

public class DesaparecerPollo : MonoBehaviour
{
	public float tiempo = 10;
	private float elapsed = 0;
    public GameObject nidoRoto;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

		elapsed += Time.deltaTime;

		
		// After the configured seconds this object is replaced by the broken nest prefab at the
		// same position.
		if(elapsed >= tiempo)
		{
            // Spawned before Destroy so its position can still be copied from this object.
            GameObject g= Instantiate(nidoRoto);
            g.gameObject.transform.position = this.gameObject.transform.position;
            Destroy(this.gameObject);
			elapsed = 0;
		}
    }
}
