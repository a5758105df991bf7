using UnityEngine;

/// <summary>
/// Drives player m_PlayerNumber's tank with the "VerticalN" and "HorizontalN" axes at m_Speed and
/// m_TurnSpeed, and plays the idle or driving engine clip with a pitch within m_PitchRange of 1.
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

    private float m_MovementInputValue;
    private float m_TurnInputValue;
        
        
    private void Update()
    {
        m_MovementInputValue = Input.GetAxis("Vertical" + m_PlayerNumber);
        m_TurnInputValue = Input.GetAxis("Horizontal" + m_PlayerNumber);

        EngineAudio();
    }
        

    private void EngineAudio()
    {
        // Nearly no input counts as standing still.
        bool idle = Mathf.Abs(m_MovementInputValue) < 0.1f && Mathf.Abs(m_TurnInputValue) < 0.1f;
        AudioClip wanted = idle ? m_EngineIdling : m_EngineDriving;

        // The clip is only swapped on a change, so it is not restarted every frame.
        if (m_MovementAudio.clip != wanted)
        {
            m_MovementAudio.clip = wanted;
            m_MovementAudio.pitch = Random.Range(1f - m_PitchRange, 1f + m_PitchRange);
            m_MovementAudio.Play();
        }
    }
        

    private void FixedUpdate()
    {
        Move();
        Turn();
    }
        

    private void Move()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        Vector3 movement = transform.forward * m_MovementInputValue * m_Speed * Time.deltaTime;
        body.MovePosition(body.position + movement);
    }
        

    private void Turn()
    {
        Rigidbody body = GetComponent<Rigidbody>();
        float turn = m_TurnInputValue * m_TurnSpeed * Time.deltaTime;
        body.MoveRotation(body.rotation * Quaternion.Euler(0f, turn, 0f));
    }
}
