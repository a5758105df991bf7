/*
 * Update treats the fire button as a small state machine with m_Fired as its flag: a press starts
 * charging at the minimum, holding adds force each frame, and a release or reaching the maximum
 * calls Fire, which launches the shell and drops the force back to the minimum.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holding "FireN" charges the launch force from 15 to 30 over 0.75 s on the aim slider; the
/// release, or a full charge, fires m_Shell from m_FireTransform at that force.
/// </summary>
public class TankShooting : MonoBehaviour
{
    public int m_PlayerNumber = 1;              
    public Rigidbody m_Shell;                   
    public Transform m_FireTransform;           
    public Slider m_AimSlider;                  
    public AudioSource m_ShootingAudio;         
    public AudioClip m_ChargingClip;            
    public AudioClip m_FireClip;                
    public float m_MinLaunchForce = 15f;        
    public float m_MaxLaunchForce = 30f;        
    public float m_MaxChargeTime = 0.75f;       

    private float m_CurrentLaunchForce;
    private bool m_Fired;
        

    private void Update ()
    {
        string fireButton = "Fire" + m_PlayerNumber;
        // With the defaults, (30 - 15) / 0.75 gives 20 force per second.
        float chargeSpeed = (m_MaxLaunchForce - m_MinLaunchForce) / m_MaxChargeTime;

        // The slider falls back to the minimum each frame and is raised only while charging.
        m_AimSlider.value = m_MinLaunchForce;

        // Checked first, so a charge that crossed the maximum last frame fires now at exactly the
        // maximum.
        if (m_CurrentLaunchForce >= m_MaxLaunchForce && !m_Fired)
        {
            // Fully charged while still held: fire at the maximum.
            m_CurrentLaunchForce = m_MaxLaunchForce;
            Fire();
        }
        else if (Input.GetButtonDown(fireButton))
        {
            m_Fired = false;
            m_CurrentLaunchForce = m_MinLaunchForce;
            m_ShootingAudio.clip = m_ChargingClip;
            m_ShootingAudio.Play();
        }
        else if (Input.GetButton(fireButton) && !m_Fired)
        {
            m_CurrentLaunchForce += chargeSpeed * Time.deltaTime;
            m_AimSlider.value = m_CurrentLaunchForce;
        }
        else if (Input.GetButtonUp(fireButton) && !m_Fired)
        {
            Fire();
        }
    }
        

    private void Fire ()
    {
        // Setting m_Fired blocks the hold and release branches until the next press clears it.
        m_Fired = true;

        Rigidbody shellInstance = Instantiate(m_Shell, m_FireTransform.position, m_FireTransform.rotation);
        shellInstance.velocity = m_CurrentLaunchForce * m_FireTransform.forward;

        m_ShootingAudio.clip = m_FireClip;
        m_ShootingAudio.Play();

        m_CurrentLaunchForce = m_MinLaunchForce;
    }
}
