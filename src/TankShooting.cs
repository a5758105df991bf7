using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shell charge settings, launch force from 15 to 30 over 0.75 s; Update and Fire are empty.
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
        

    private void Update ()
    {
    }
        

    private void Fire ()
    {
    }
}
