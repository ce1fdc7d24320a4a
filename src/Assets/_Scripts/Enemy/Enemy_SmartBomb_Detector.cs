using UnityEngine;

public class Enemy_SmartBomb_Detector : MonoBehaviour
{

        public GameObject smartBomb;
        public SphereCollider detector;
        public float speed = 0.1f;


        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }




        /// <summary>
        /// Runs on every physics step while overlapping, so the bomb keeps sidestepping as long as
        /// the explosion touches it.
        /// </summary>
        private void OnTriggerStay(Collider other)
        {
        ////////////// If around the sphere collider around the smart bomb - this sphere collider is enabled by a different script once the smart bomb enters the screen bounds.
            if (other.gameObject.tag == "PlayerMissileExplosion")
            {
            // if the detector collides with the explosion, it calculates whether to move on the x axis first and then Y axis
            // this way the smart bomb waltzes away thinking it is so smart, when all along it was just a simple program.
                if (other.transform.position.x >= smartBomb.transform.localPosition.x)
                {
                    smartBomb.transform.localPosition = smartBomb.transform.localPosition + new Vector3((-speed), 0, 0);
                }
                else
                {
                    smartBomb.transform.localPosition = smartBomb.transform.localPosition + new Vector3((speed), 0, 0);
                }
                if (other.transform.position.y >= smartBomb.transform.localPosition.y)
                {
                    smartBomb.transform.localPosition = smartBomb.transform.localPosition + new Vector3(0, (-speed), 0);
                }
                else
                {
                    smartBomb.transform.localPosition = smartBomb.transform.localPosition + new Vector3(0, (speed), 0);
                }

            // Marks the bomb so that reaching a target later counts as outsmarted.
            if (!smartBomb.GetComponent<Enemy_SmartBomb>().dodged)
           {
            smartBomb.GetComponent<Enemy_SmartBomb>().dodged = true;
           }
            // This radius determines when the collider gets too close to the explosion, 
            // this causes the smart bomb to explode after the radius is too small, this provides better feedback to the player and helps
            // smart bombs to position better near their target.
            detector.radius = detector.radius - (speed * 5);
            }
        }
}
