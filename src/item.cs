/*
 * Drives one world object that the player can walk up to. It can yield resources on a cooldown,
 * sell upgrades through the shared shop list, and break into another object. Trigger callbacks set
 * characterNear. Update reads input, ages eggs, reacts to weather for nests and shows the resource
 * cooldown. Opening the shop fills the ShopScrollList named "Content", freezes the player and sets
 * upgradeMode, and closing undoes this. A purchase subtracts costs from Game's counters and may
 * replace this object with newItemUpgraded.
 */
using System.Collections.Generic;
using UnityEngine;
using static Globales;

public class item : MonoBehaviour
{
    /// <summary>
    /// Child prompts found by name in Start and toggled each physics step by showButtons.
    /// </summary>
    GameObject botonRecolectar;
    GameObject botonMejorar;

    public string LastAnimator = "";

    GameObject pj;
    GameObject lista;
    GameObject game;

    bool characterNear = false;
    bool upgradeMode = false;

    /// <summary>
    /// Makes vertical navigation edge-triggered, so one push moves one row. It resets only when the
    /// axis reads 0.
    /// </summary>
    bool pressedAxis = false;

    /// <summary>
    /// Set by updateAnimation from the purchases "escudo" and "paraguas". A nest without pelusa
    /// breaks in snow, and one without hoja breaks in rain.
    /// </summary>
    bool tienePelusa = false;
    bool tieneHoja = false;

    public Recursos recurso;
    public AudioClip audio;
    public Sprite ImageConRecursos;
    public Sprite ImageSinRecursos;

    public TiposUpgrade tipoUpgrade;
    public bool tieneRecursos = false;
    public float tiempoRecursos = 15;
    /// <summary>
    /// Seconds since the last harvest or refill. It keeps counting even when tieneRecursos is
    /// false.
    /// </summary>
    float elapsedTimeRecursos = 0;
    bool recursosEnabled = true;

    public bool destruccionSiDaRecursos = false;

    public bool tieneUpgrades = false;
    /// <summary>
    /// Egg lifetime in seconds. With 15, the sprite changes after 5 s and again after 10 s, and the
    /// egg breaks after 15 s.
    /// </summary>
    public float tiempoHuevo = 15;
    float elapsedTimeHuevo = 0;
    /// <summary>
    /// When set and breakItem is assigned, Update swaps this object for breakItem.
    /// </summary>
    bool itemBreak = false;
    public List<Upgrade> UpgradesComprados;

    public GameObject newItemUpgraded;
    public GameObject breakItem;

    void Start()    {
        elapsedTimeHuevo = 0;
        elapsedTimeRecursos = 0;
        botonRecolectar = gameObject.transform.Find("botonRecolectar").gameObject;
        botonMejorar = gameObject.transform.Find("botonMejorar").gameObject;
        pj = GameObject.FindGameObjectWithTag("Player").gameObject;
        lista = GameObject.Find("lista");        
        // Starts empty every time, so purchases never carry over from the inspector.
        UpgradesComprados = new List<Upgrade>();
        game = GameObject.FindGameObjectWithTag("Game").gameObject;

        // No purchases exist yet, so this hides the list, releases the player and keeps
        // tieneUpgrades true only if UpgradesExistentes has an entry of this tipoUpgrade.
        if (tieneUpgrades)
            cerrarListaCompra();

        itemBreak = false;

        showButtons();
    }

    void sort(GameObject obj)
    {
        SpriteRenderer spriteR = obj.GetComponent<SpriteRenderer>();
        spriteR.sortingLayerName = "Default";
        // Objects lower on screen draw in front. At y = 2 the order is -200 + 15000 = 14800, and
        // at y = -1 it is 15100. Spawned replacements sit at this position, so they get the same
        // order.
        spriteR.sortingOrder = Mathf.RoundToInt(-this.transform.position.y * 100) + 15000;
    }

    void Awake()
    {
        // Runs before Start, so the draw order is set from the starting position before the first
        // frame.
        sort(gameObject);
    }

    void Update()    {
        pushButtons();

        // Both timers run every frame, whatever the object type.
        elapsedTimeHuevo += Time.deltaTime;
        elapsedTimeRecursos += Time.deltaTime;

        if (tipoUpgrade == TiposUpgrade.Huevo && tieneUpgrades)
        {            
            // The stages are checked from latest to earliest, so the else-if chain picks the
            // furthest stage reached.
            if (elapsedTimeHuevo > tiempoHuevo)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/1xHuevo-Roto");
                itemBreak = true;
            }
            else if (elapsedTimeHuevo > tiempoHuevo / 1.5)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/Huevo1xPodrido")[2];
            }
            else if (elapsedTimeHuevo > tiempoHuevo / 3)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("Sprites/Huevo1xPodrido")[1];
            }            
        }

        if (tipoUpgrade == TiposUpgrade.Nido && tieneUpgrades)
        {
            // Rain breaks a nest without hoja and snow breaks one without pelusa. Wind removes one
            // "paraguas" purchase. Other weather leaves itemBreak unchanged. tieneHoja is
            // refreshed by updateAnimation after this switch, so losing the umbrella counts from
            // the next frame.
            switch (Game.weather)
            {
                case Weather.Rainy:
                    itemBreak = !tieneHoja;
                    break;
                case Weather.Snowy:
                    itemBreak = !tienePelusa;
                    break;
                case Weather.Windy:
                    Upgrade encontrado = UpgradesComprados.Find(x => x.nombre == "paraguas");
                    if (encontrado != null) UpgradesComprados.Remove(encontrado);
                    break;
            }
            updateAnimation();
        }

        if (tieneRecursos)
        {
            // After a harvest, the object shows ImageSinRecursos for tiempoRecursos seconds, then
            // refills.
            if (elapsedTimeRecursos > tiempoRecursos)
            {
                recursosEnabled = true;
                elapsedTimeRecursos = 0;
            }
            if (recursosEnabled == false)
            {
                gameObject.GetComponent<SpriteRenderer>().sprite = ImageSinRecursos;
            }
            else
            {                
                gameObject.GetComponent<SpriteRenderer>().sprite = ImageConRecursos;
            }
        }

        if (breakItem != null && itemBreak)
        {
            // Closing the shop first releases the player's movement before this object is
            // destroyed.
            if (characterNear)
                cerrarListaCompra();            
            GameObject nuevoItem = Instantiate(breakItem);
            nuevoItem.gameObject.transform.position = gameObject.transform.position;
            sort(nuevoItem);
            // Breaking costs one point of happiness.
            game.GetComponent<Game>().AnadirFelicidad(-1);
            Destroy(gameObject);
        }
    }

    private void FixedUpdate()
    {
        showButtons();
    }

    void showButtons()
    {
        // Both prompts are hidden while the shop is open.
        botonRecolectar.SetActive(characterNear && tieneRecursos && upgradeMode == false && recursosEnabled);
        botonMejorar.SetActive(characterNear && tieneUpgrades && upgradeMode == false);
    }

    void pushButtons()
    {
        if (characterNear == false) return;

        if (Input.GetButtonDown("Fire1") && tieneRecursos && upgradeMode == false)
        {
            if (recursosEnabled)
            {
                // Gives 2 units only when stocked. A press while empty still restarts the cooldown
                // and still destroys the object when destruccionSiDaRecursos is set.
                game.GetComponent<Game>().AnadirRecursos(recurso, 2);
                gameObject.GetComponent<AudioSource>().PlayOneShot(audio);
            }
            recursosEnabled = false;
            elapsedTimeRecursos = 0;
            pressedAxis = true;
            if (destruccionSiDaRecursos)
                Destroy(this.gameObject);
        }
        else if (Input.GetButtonDown("Fire3") && tieneUpgrades && upgradeMode == false)
        {            
            // Blocks the same press from counting as a navigation step right after the shop opens.
            pressedAxis = true;
            Debug.Log("Muestro la ventana de upgrades");
            generarListaCompra();
        }
        else if (tieneUpgrades && upgradeMode == true)
        {
            var axisY = Input.GetAxisRaw("Vertical");
            if (axisY < 0 && pressedAxis == false)
            {
                pressedAxis = true;
                ShopScrollList shop = GameObject.Find("Content").GetComponent<ShopScrollList>();
                shop.selectDown();
            } else if (axisY > 0 && pressedAxis == false)
            {
                pressedAxis = true;
                ShopScrollList shop = GameObject.Find("Content").GetComponent<ShopScrollList>();
                shop.selectUp();
            }else
            {
                // Fire1 and Fire3 are read only on frames with no new vertical step.
                if (axisY == 0)
                    pressedAxis = false;

                if (Input.GetButtonDown("Fire1"))
                {
                    ShopScrollList shop = GameObject.Find("Content").GetComponent<ShopScrollList>();
                    // shop.index follows the highlighted row, because rows are built in itemList
                    // order.
                    Upgrade comprado = shop.itemList[shop.index];
                    // enabled was computed when the shop opened. The counters are not checked
                    // again before the costs are subtracted.
                    if (comprado.enabled && itemBreak == false)                    
                    {
                        //COMPRAR UPGRADE                    
                        shop.itemList[shop.index].coste.ForEach(x =>
                        {
                            switch (x.recurso)
                            {
                                case Recursos.rama:
                                    game.GetComponent<Game>().numRamas -= x.cantidad;
                                    break;
                                case Recursos.pelusa:
                                    game.GetComponent<Game>().numPelusa -= x.cantidad;
                                    break;
                                case Recursos.hojarasca:
                                    game.GetComponent<Game>().numHojarasca -= x.cantidad;
                                    break;
                                case Recursos.gusano:
                                    game.GetComponent<Game>().numGusanos -= x.cantidad;
                                    break;
                            }
                        });
                        // Recording the purchase hides it from later shop lists and feeds the name
                        // checks in updateAnimation.
                        UpgradesComprados.Add(shop.itemList[shop.index]);
                        Debug.Log("Compro una mejora" + shop.index);
                        // Closing before any replacement frees the player's movement.
                        cerrarListaCompra();
                        updateAnimation();
                        if (newItemUpgraded != null)
                        {
                            // For an egg, any purchase swaps this object for newItemUpgraded at
                            // the same spot.
                            if (tipoUpgrade == TiposUpgrade.Huevo)
                            {
                                GameObject nuevoItem = Instantiate(newItemUpgraded);
                                nuevoItem.gameObject.transform.position = gameObject.transform.position;
                                Destroy(gameObject);
                            }
                            if (tipoUpgrade == TiposUpgrade.Nido)
                            {
                                // A nest is replaced only once "pollo" is bought. If "escudo" was
                                // also bought, the new object's animator is switched, and
                                // happiness rises by 5.
                                if (UpgradesComprados.Exists(x => x.nombre == "pollo"))
                                {
                                    GameObject nuevoItem = Instantiate(newItemUpgraded);
                                    nuevoItem.gameObject.transform.position = gameObject.transform.position;
                                    if (UpgradesComprados.Exists(x => x.nombre == "escudo"))
                                    {                                        
                                        nuevoItem.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("Animators/NidoPolloPelusa", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
                                    }
                                    game.GetComponent<Game>().AnadirFelicidad(5);
                                    Destroy(gameObject);
                                }                                
                            }
                        }
                    }                    
                }
                else if (Input.GetButtonDown("Fire3"))
                {
                    Debug.Log("Cancelo una compra");
                    cerrarListaCompra();
                }

            }
        }
    }

    /// <summary>
    /// Picks the nest animator from purchases: both upgrades give NidoPlus, only escudo gives
    /// NidoNieve, only paraguas gives NidoLluvia, and neither gives Nido. It does nothing unless a
    /// controller is already assigned.
    /// </summary>
    void updateAnimation()
    {
        //nido clima
        if (tipoUpgrade == TiposUpgrade.Nido && tieneUpgrades)
        {
            if (gameObject.GetComponent<Animator>().runtimeAnimatorController != null)
            {
                tienePelusa = UpgradesComprados.Exists(x => x.nombre == "escudo");
                tieneHoja = UpgradesComprados.Exists(x => x.nombre == "paraguas");

                if (tienePelusa && tieneHoja)
                {
                    gameObject.GetComponent<Animator>().runtimeAnimatorController =
                        Resources.Load("Animators/NidoPlus", typeof(RuntimeAnimatorController))
                        as RuntimeAnimatorController;
                }
                else
                if (tienePelusa)
                {
                    gameObject.GetComponent<Animator>().runtimeAnimatorController =
                        Resources.Load("Animators/NidoNieve", typeof(RuntimeAnimatorController))
                        as RuntimeAnimatorController;
                }
                else if (tieneHoja)
                {
                    gameObject.GetComponent<Animator>().runtimeAnimatorController =
                        Resources.Load("Animators/NidoLluvia", typeof(RuntimeAnimatorController))
                        as RuntimeAnimatorController;
                }
                else
                {
                    gameObject.GetComponent<Animator>().runtimeAnimatorController =
                        Resources.Load("Animators/Nido", typeof(RuntimeAnimatorController))
                        as RuntimeAnimatorController;
                }
            }
        }
    }

    /// <summary>
    /// For each upgrade of this type, marks it enabled only if no cost exceeds Game's count. A cost
    /// of 3 rama with numRamas 2 is disabled, while 2 with 2 is allowed. Bought upgrades are left
    /// out. The flag is written on the shared UpgradesExistentes entry.
    /// </summary>
    void generarListaCompra()
    {
        upgradeMode = true;
        pj.GetComponent<movement>().stop = true;
        ShopScrollList listaCompra = GameObject.Find("Content").GetComponent<ShopScrollList>();
        // The list is shared between all objects, so the previous object's entries are cleared
        // first.
        listaCompra.itemList.Clear();
        UpgradesExistentes.ForEach(x =>
        {
            if (x.tipoUpgrade == tipoUpgrade)
            {
                bool enabled = true;
                x.coste.ForEach(y =>
                {
                    switch (y.recurso)
                    {
                        case Recursos.rama:
                            if (y.cantidad > game.GetComponent<Game>().numRamas) enabled = false;
                            break;
                        case Recursos.pelusa:
                            if (y.cantidad > game.GetComponent<Game>().numPelusa) enabled = false;
                            break;
                        case Recursos.hojarasca:
                            if (y.cantidad > game.GetComponent<Game>().numHojarasca) enabled = false;
                            break;
                        case Recursos.gusano:
                            if (y.cantidad > game.GetComponent<Game>().numGusanos) enabled = false;
                            break;
                    }
                });
                x.enabled = enabled;
                if (UpgradesComprados.Contains(x) == false)
                    listaCompra.itemList.Add(x);
            }
        });
        // Nothing left to buy turns off this object's upgrade prompt.
        tieneUpgrades = listaCompra.itemList.Count > 0;
        // Only the CanvasGroup alpha changes. The list object itself stays active.
        lista.GetComponent<CanvasGroup>().alpha = 1;
        listaCompra.RefreshDisplay();
    }

    void cerrarListaCompra()
    {
        lista.GetComponent<CanvasGroup>().alpha = 0;
        tieneUpgrades = false;
        UpgradesExistentes.ForEach(x =>
        {
            if (x.tipoUpgrade == tipoUpgrade)
            {                
                // The prompt stays available while any upgrade of this type is still unbought.
                if (UpgradesComprados.Contains(x) == false) tieneUpgrades = true;
                                    
            }
        });
        pj.GetComponent<movement>().stop = false;
        upgradeMode = false;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag != "Player")
            return;

        characterNear = true;
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag != "Player")
            return;

        // Re-asserts proximity every physics step while the player overlaps the trigger.
        characterNear = true;        
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag != "Player")
            return;

        characterNear = false;
        // Clearing upgradeMode stops pushButtons from reading shop input once the player walks
        // away.
        upgradeMode = false;
    }    

}
