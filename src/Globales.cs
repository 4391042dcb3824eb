/*
 * Defines the game's shared enums and its upgrade catalogue. Awake rebuilds a static list of four
 * upgrades. Each upgrade has a name, sprites loaded from Resources and a cost that lists all four
 * resources, six of one and zero of the others. The static list is null until a Globales object's
 * Awake runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class Globales : MonoBehaviour
{
    /// <summary>
    /// The catalogue uses Huevo for one entry and Nido for the other three; Gallina is not used by
    /// any entry.
    /// </summary>
    public enum TiposUpgrade { Huevo, Nido, Gallina};
    /// <summary>
    /// This order matches the order of the four cost entries in each upgrade.
    /// </summary>
    public enum Recursos { rama, pelusa, hojarasca, gusano };

    /// <summary>
    /// Sunny is the first member, so it is the default for any unset Weather field, including
    /// Game.weather before its first roll and every upgrade's Inmunity, which loadUpgrades never
    /// sets.
    /// </summary>
    public enum Weather { Sunny, Rainy, Windy, Snowy };

    /// <summary>
    /// Morning is the zero default, although Game's clock runs night, morning, afternoon.
    /// </summary>
    public enum MomentsOfDay { Morning, Afternoon, Night};

    /// <summary>
    /// Because the list is static, every reader shares it, and each Globales Awake replaces it with
    /// a new list.
    /// </summary>
    public static List<Upgrade> UpgradesExistentes;

    /// <summary>
    /// Pairs one resource with the amount of it that an upgrade costs.
    /// </summary>
    public class CosteRecurso
    {
        public Recursos recurso { get; set; }
        public int cantidad { get; set; }
    }
    /// <summary>
    /// A catalogue entry. In every entry loaded here, imagenResource is the sprite of the single
    /// resource that the entry costs six of.
    /// </summary>
    public class Upgrade
    {
        public TiposUpgrade tipoUpgrade { get; set; }
        public string nombre { get; set; }
        public Sprite imagen { get; set; }
        public Sprite imagenSelected { get; set; }
        public Sprite imagenNotEnabledSelected { get; set; }
        public Sprite imagenNotEnabledNotSelected { get; set; }
        public Sprite imagenResource { get; set; }

        public List<CosteRecurso> coste { get; set; }
        /// <summary>
        /// loadUpgrades does not set this, so every entry starts as false.
        /// </summary>
        public bool enabled { get; set; }

        public Weather Inmunity { get; set; }

       
    }

    public void Awake()
    {
        // The list is created before loading so that loadUpgrades can add to it.
        UpgradesExistentes = new List<Upgrade>();
        loadUpgrades();
    }

    private void loadUpgrades()
    {
        // This entry costs 6 rama. Resources.Load returns null for a path that does not exist,
        // which leaves that sprite unset.
        UpgradesExistentes.Add(new Upgrade
        {
            tipoUpgrade = TiposUpgrade.Huevo,
            nombre = "Nido",
            imagen = Resources.Load<Sprite>("Sprites/upgrades/Img-Card-Nido"),
            imagenSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-Nido-Active"),
            imagenNotEnabledSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-Nest-Error"),
            imagenNotEnabledNotSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-Nest-UN"),
            imagenResource = Resources.Load<Sprite>("Sprites/recursos/ramas"),
            coste = new List<CosteRecurso>
            {
                new CosteRecurso { recurso = Recursos.rama, cantidad = 6 },
                new CosteRecurso { recurso = Recursos.pelusa, cantidad = 0},
                new CosteRecurso { recurso = Recursos.hojarasca, cantidad = 0 },
                new CosteRecurso { recurso = Recursos.gusano, cantidad = 0 },
            }
        }); 
        // This entry costs 6 hojarasca.
        UpgradesExistentes.Add(new Upgrade
        {
            tipoUpgrade = TiposUpgrade.Nido,
            nombre = "paraguas",
            imagen = Resources.Load<Sprite>("Sprites/upgrades/Img-Card-Lluvia"),
            imagenResource = Resources.Load<Sprite>("Sprites/recursos/hojarasca"),
            imagenSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-Techo-Active"),
            imagenNotEnabledSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-Techo-Error"),
            imagenNotEnabledNotSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-Techo-UN"),
            coste = new List<CosteRecurso>
            {
                new CosteRecurso { recurso = Recursos.rama, cantidad = 0},
                new CosteRecurso { recurso = Recursos.pelusa, cantidad = 0},
                new CosteRecurso { recurso = Recursos.hojarasca, cantidad = 6 },
                new CosteRecurso { recurso = Recursos.gusano, cantidad = 0 },
            }
        });
        // This entry costs 6 pelusa.
        UpgradesExistentes.Add(new Upgrade
        {
            tipoUpgrade = TiposUpgrade.Nido,
            nombre = "escudo",
            imagen = Resources.Load<Sprite>("Sprites/upgrades/Img-Card-Nieve"),
            imagenResource = Resources.Load<Sprite>("Sprites/recursos/pelusa"),
            imagenSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-NestPro-Active"),
            imagenNotEnabledSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-NestPro-Error"),
            imagenNotEnabledNotSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-NestPro-UN"),
            coste = new List<CosteRecurso>
            {
                new CosteRecurso { recurso = Recursos.rama, cantidad = 0},
                new CosteRecurso { recurso = Recursos.pelusa, cantidad = 6},
                new CosteRecurso { recurso = Recursos.hojarasca, cantidad = 0 },
                new CosteRecurso { recurso = Recursos.gusano, cantidad = 0 },
            }
        });
        // This entry costs 6 gusano, the same resource that Game consumes to restore hunger.
        UpgradesExistentes.Add(new Upgrade
        {
            tipoUpgrade = TiposUpgrade.Nido,
            nombre = "pollo",
            imagen = Resources.Load<Sprite>("Sprites/upgrades/Img-Card-Pollo"),
            imagenResource = Resources.Load<Sprite>("Sprites/recursos/gusano"),
            imagenSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-Pollo-Active"),
            imagenNotEnabledSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-Pollo-Error"),
            imagenNotEnabledNotSelected = Resources.Load<Sprite>("Sprites/upgrades/Img-Pollo-UN"),
            coste = new List<CosteRecurso>
            {
                new CosteRecurso { recurso = Recursos.rama, cantidad = 0},
                new CosteRecurso { recurso = Recursos.pelusa, cantidad = 0},
                new CosteRecurso { recurso = Recursos.hojarasca, cantidad = 0 },
                new CosteRecurso { recurso = Recursos.gusano, cantidad = 6 },
            }
        });
    }

  
}
