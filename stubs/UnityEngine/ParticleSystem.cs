// Stands in for UnityEngine.ParticleSystem (nothing drawn).
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float duration = 5f;
        public float startSize = 1f;
        public float startSpeed = 5f;
        [SerializeField] internal float rateMax = 10f;
        bool playing;

        public bool isPlaying { get { return playing; } }
        public void Play() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = true; }
        public void Stop() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = false; }
        /// <summary>
        /// This does nothing here, while Unity's Clear removes the live particles of the system;
        /// this stub never has any particles.
        /// </summary>
        public void Clear() { }

        public EmissionModule emission { get { return new EmissionModule(this); } }

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
            public MinMaxCurve rate { get { return new MinMaxCurve(ps.rateMax); } }
        }

        public struct MinMaxCurve
        {
            public float constantMax;
            public MinMaxCurve(float constant) { constantMax = constant; }
        }
    }
}
