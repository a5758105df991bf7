using UnityEngine;
using CompleteProject;

/// <summary>
/// The player's shell. It hurts an Enemy by currentDamage, destroys a Build (counted by the game
/// manager) and blows up on Terrain; it removes itself on the first hit or after m_MaxLifeTime.
/// </summary>
public class ShellExplosionPlayer : MonoBehaviour
{
    public int currentDamage;
    public ParticleSystem m_ExplosionParticles;
    public AudioSource m_ExplosionAudio;
    public float m_MaxLifeTime = 2f;

    ManageGame scriptManager;
    bool exploded;

    void Awake()
    {
        scriptManager = GameObject.Find("Gamemanager").GetComponent<ManageGame>();
    }

    void Start()
    {
        Destroy(gameObject, m_MaxLifeTime);
    }

    private void OnTriggerEnter(Collider other)
    {
        // Destroy takes effect after the frame, so the flag keeps a second contact from counting.
        if (exploded)
        {
            return;
        }

        if (other.tag == "Enemy")
        {
            EnemyHealth enemyHealth = other.GetComponent<EnemyHealth>();
            if (enemyHealth != null)
            {
                enemyHealth.TakeDamageBullet(currentDamage);
            }
            Blow();
        }

        if (other.tag == "Build")
        {
            scriptManager.AddBuildDestroyed();
            Destroy(other.gameObject);
            Blow();
        }

        if (other.tag == "Terrain")
        {
            Blow();
        }
    }

    private void Blow()
    {
        exploded = true;
        if (m_ExplosionParticles != null)
        {
            m_ExplosionParticles.transform.parent = null;
            m_ExplosionParticles.Play();
            Destroy(m_ExplosionParticles.gameObject, m_ExplosionParticles.duration);
        }
        if (m_ExplosionAudio != null)
        {
            m_ExplosionAudio.Play();
        }
        Destroy(gameObject);
    }
}
