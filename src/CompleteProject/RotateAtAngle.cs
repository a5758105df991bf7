/*
 * Turns this object 180 degrees about its vertical axis once each time rotate is set, after
 * disabling the linked CameraFollow so it stops moving the camera.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CompleteProject
{
    public class RotateAtAngle : MonoBehaviour
    {



        // angle to be rotated
        public float angle;
        public bool rotate;

        public CameraFollow scriptCamera;
        private Vector3 targetAngles;
        public float smooth = 1f;

        void Start()
        {

        }
        public void Rotate()
        {

            scriptCamera.enabled = false;

            transform.Rotate(0, 180, 0);



        }

        void Update()
        {

            if (rotate)
            {
                Rotate();
                // Cleared so that one request gives exactly one turn.
                rotate = false;
            }

        }



    }
}
