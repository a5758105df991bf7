// Stand-in for the PyroParticles package scripts, which the game only names in delegate types.
namespace DigitalRuby.PyroParticles
{
    public class FireProjectileScript : UnityEngine.MonoBehaviour { }
    public class MeteorSwarmScript : UnityEngine.MonoBehaviour { }
}
