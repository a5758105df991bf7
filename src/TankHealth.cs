/*
 * Health is reset in OnEnable rather than Start, so each time the tank is enabled again it returns
 * to full health with the death flag cleared.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Tank health: damage lowers it from m_StartingHealth, the slider and its fill colour show it,
/// and at zero the tank explodes and is deactivated.
/// </summary>
public class TankHealth : MonoBehaviour
{
    public float m_StartingHealth = 100f;            
    public Slider m_Slider;                            
    public Image m_FillImage;                          
    public Color m_FullHealthColor = Color.green;      
    public Color m_ZeroHealthColor = Color.red;        
    public GameObject m_ExplosionPrefab;

    private float m_CurrentHealth;
    private bool m_Dead;


    private void OnEnable()
    {
        m_CurrentHealth = m_StartingHealth;
        m_Dead = false;
        SetHealthUI();
    }
        
    
    public void TakeDamage(float amount)
    {
        m_CurrentHealth -= amount;
        SetHealthUI();

        // m_Dead lets OnDeath run only once, even if further damage arrives before the tank is
        // deactivated.
        if (m_CurrentHealth <= 0f && !m_Dead)
        {
            OnDeath();
        }
    }
        

    private void SetHealthUI()
    {
        m_Slider.value = m_CurrentHealth;
        // The fill colour follows the health fraction, e.g. 25 of 100 lies a quarter of the way
        // from the zero colour to the full colour; Color.Lerp clamps, so negative health shows the
        // zero colour.
        m_FillImage.color = Color.Lerp(m_ZeroHealthColor, m_FullHealthColor, m_CurrentHealth / m_StartingHealth);
    }
        

    private void OnDeath()
    {
        m_Dead = true;

        // The explosion prefab needs both a ParticleSystem and an AudioSource.
        GameObject explosion = Instantiate(m_ExplosionPrefab, transform.position, transform.rotation);
        explosion.GetComponent<ParticleSystem>().Play();
        explosion.GetComponent<AudioSource>().Play();

        gameObject.SetActive(false);
    }
}
