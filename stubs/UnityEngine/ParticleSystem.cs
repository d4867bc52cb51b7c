// Stand-in for Unity's engine (UnityEngine): ParticleSystem as state only; no particles are simulated.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        public float playbackSpeed = 1f, startSpeed = 5f, startSize = 1f;
        public bool isPlaying;
        // Total particles asked for through Emit.
        public int emitted;

        public void Play() { isPlaying = true; }
        public void Emit(int count) { emitted += count; }

        public struct Particle { }
    }
}
