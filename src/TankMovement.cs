using UnityEngine;

/// <summary>
/// Tank movement and engine audio settings; every method body is empty, so the tank neither moves
/// nor plays audio.
/// </summary>
public class TankMovement : MonoBehaviour
{
    public int m_PlayerNumber = 1;              
    public float m_Speed = 12f;                 
    public float m_TurnSpeed = 180f;            
    public AudioSource m_MovementAudio;         
    public AudioClip m_EngineIdling;            
    public AudioClip m_EngineDriving;   
    public float m_PitchRange = 0.2f;
        
        
    private void Update()
    {
    }
        

    private void EngineAudio()
    {
    }
        

    private void FixedUpdate()
    {
    }
        

    private void Move()
    {
    }
        

    private void Turn()
    {
    }
}
