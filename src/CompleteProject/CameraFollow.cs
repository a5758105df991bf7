using UnityEngine;

namespace CompleteProject
{
    /// <summary>
    /// Keeps the camera at the offset captured from the scene plus the xH/yH/zH adjustment, easing
    /// towards it every physics step.
    /// </summary>
    public class CameraFollow : MonoBehaviour
    {
        public Transform target;            // The position that that camera will be following.
        public float smoothing = 5f;        // The speed with which the camera will be following.
        public bool ResetCam;
        public float xH;
        public float yH;
        public float zH;
        public string defaultvalues;
        public string modifiedvalues;
        Vector3 offset;                     // The initial offset from the target.
        public Quaternion Original_Rotation;
        Vector3 modifiedOffset;

        /// <summary>
        /// The camera's editor placement relative to the target sets the follow distance.
        /// </summary>
        void Awake()
        {
            // Calculate the initial offset.
            offset = transform.position - target.position;
            Original_Rotation = transform.rotation;
        }

        void Start()
        {

        }

        /// <summary>
        /// Unity also calls a method named Reset in the editor when the component is added or
        /// reset.
        /// </summary>
        public void Reset()
        {
            offset = transform.position - target.position;

        }

        /// <summary>
        /// With ResetCam, re-enabling keeps the distance from wherever the camera now is.
        /// </summary>
        void OnEnable()
        {
            if (ResetCam)
            {
                Reset();
            }
        }

        /// <summary>
        /// In FixedUpdate, deltaTime is the fixed step. A smoothing of 5 at 0.02 s closes 10% of
        /// the gap each step.
        /// </summary>
        void FixedUpdate()
        {

            // Rebuilt every step, so inspector edits apply at once.
            modifiedOffset = new Vector3(xH, yH, zH);

            // Create a postion the camera is aiming for based on the offset from the target.
            Vector3 targetCamPos = target.position + offset + modifiedOffset;

            // Smoothly interpolate between the camera's current position and it's target position.
            transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);


        }




    }




}
