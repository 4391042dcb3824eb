// Stand-in for the engine: the components the scripts and the scenes use, as plain holders of what
// a renderer, the physics or the sound would read; and the assets they hold.
namespace UnityEngine
{
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled = true;
        public Material material = new Material();
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class ParticleSystem : Component
    {
        private bool reproduciendo;
        public bool isPlaying => reproduciendo;
        public bool isStopped => !reproduciendo;

        public void Play()
        {
            reproduciendo = true;
        }

        public void Stop()
        {
            reproduciendo = false;
        }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>Stand-in only: the clip last played, for the host to show.</summary>
        public AudioClip lastClipPlayed { get; private set; }

        public void PlayOneShot(AudioClip clip)
        {
            lastClipPlayed = clip;
        }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    /// <summary>Every collider is a trigger; contacts are found once a step.</summary>
    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}
