// Stand-in for the Unity engine: renderers, Material and ParticleSystem (state only, nothing is drawn).
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;

        public Material() { name = "Default-Material"; }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
        public Material material = new Material();
    }

    public class MeshRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer { }

    /// <summary>Plays on awake (and loops) by default, as a new Unity particle system does; isPlaying is what
    /// Play/Stop last made it. Adding one adds its ParticleSystemRenderer, as in Unity.</summary>
    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;
        public bool enableEmission = true;
        [System.NonSerialized] bool playing;

        public bool isPlaying { get { return playing; } }

        /// <summary>Plays (or stops) this system and the ones below it, as Unity's Play() and Stop() do.</summary>
        public void Play() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = true; }
        public void Stop() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = false; }

        internal override void Added() { if (GetComponent<ParticleSystemRenderer>() == null) gameObject.AddComponent<ParticleSystemRenderer>(); }
        internal override void EngineAwake() { if (playOnAwake) playing = true; }
    }
}
