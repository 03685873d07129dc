// Stands in for UnityEngine.ParticleSystem: nothing is drawn; it keeps its playing state and modules' values.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float duration = 5f;
        public bool loop = true;
        public float startSize = 1f;
        public float startSpeed = 5f;
        [SerializeField] internal bool emissionEnabled = true;
        [SerializeField] internal float rateMax = 10f;
        bool playing;

        public bool isPlaying { get { return playing; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.playing = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem p in Systems(withChildren)) p.playing = false; }
        // No particles exist here, so there are none to clear.
        public void Clear() { }
        ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }

        public EmissionModule emission { get { return new EmissionModule(this); } }

        // Like Unity's modules, a handle that writes through to its system.
        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public bool enabled { get { return ps.emissionEnabled; } set { ps.emissionEnabled = value; } }
            public MinMaxCurve rate { get { return new MinMaxCurve(ps.rateMax); } set { ps.rateMax = value.constantMax; } }
        }

        public struct MinMaxCurve
        {
            public float constantMax;
            public MinMaxCurve(float constant) { constantMax = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
    }
}
