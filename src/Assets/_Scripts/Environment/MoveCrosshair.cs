using UnityEngine;

public class MoveCrosshair : MonoBehaviour {

    public float speed = 0.1f; //world units per frame with the stick fully over

	// Update is called once per frame
	void Update ()
    {
        Vector3 position = transform.position;
        if (GUIManager.usingController)
        {
            //joystick moves the crosshair while a round is on (negative vertical is up, as the menus read it)
            if (!Gameplay.gameOn)
            {
                return;
            }
            position += new Vector3(Input.GetAxis("Joystick Horizontal"), -Input.GetAxis("Joystick Vertical"), 0) * (speed * GUIManager.scaler);
        }
        else
        {
            //mouse mode: the crosshair sits under the mouse, converted as Gameplay converts a click
            Vector3 mousePosition = Input.mousePosition;
            mousePosition.z = 35;
            position = Camera.main.ScreenToWorldPoint(mousePosition);
        }

        //keep it within the screen bounds Gameplay computes (once they are known)
        float x = position.x;
        float y = position.y;
        if (Gameplay.rightScreenBoundExact > Gameplay.leftScreenBoundExact)
        {
            if (x < Gameplay.leftScreenBoundExact) x = Gameplay.leftScreenBoundExact;
            if (x > Gameplay.rightScreenBoundExact) x = Gameplay.rightScreenBoundExact;
            if (y > Gameplay.topScreenBoundExact) y = Gameplay.topScreenBoundExact;
            if (y < -Gameplay.topScreenBoundExact) y = -Gameplay.topScreenBoundExact;
        }
        transform.position = new Vector3(x, y, 0);
	}
}
