/*
 * Keeps a set of objects at full alpha for howLong seconds, then fades them out and destroys
 * itself. The color is read once from the first object's material, and that one value is written
 * to every object each frame.
 */
using UnityEngine;

public class Enemy_Tutorial_Disconnect : MonoBehaviour
{

        public GameObject[] objectsToFade;
        public float speed = 1;
        private Color color;
        private bool goDown;
        private float timer;
        public float howLong;
        private bool done;

        void Start()
        {
        // Detaching lets the fade run even if the former parent is destroyed.
        gameObject.transform.parent = null;
        // Store the base color
        color = objectsToFade[0].GetComponent<Renderer>().material.color;
        // Set the alpha
        color.a = 1;
        }

// Update is called once per frame
void Update()
        {
        if (!done)
        { 
                timer += Time.deltaTime;
                //Change the objects alpha color
                for (int i = 0; i < objectsToFade.Length; i++)
                    objectsToFade[i].GetComponent<Renderer>().material.color = color;

                if (timer >= howLong)
                {
                    goDown = true;
                }
                if (goDown)
                {
                    // Alpha falls by 1/speed per second, so speed 2 fades from 1 to 0 in about 2
                    // seconds.
                    color.a -= Time.deltaTime / speed;
                }
                if (color.a < 0)
                {
                    for (int i = 0; i < objectsToFade.Length; i++)
                        objectsToFade[i].GetComponent<Renderer>().material.color = color;

                    done = true;
                }
            }

            if (done)
            {
                Destroy(gameObject);
            }
        }
}
