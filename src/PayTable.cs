/*
 * Draws a centred BACK button that loads scene index zero.
 */
using UnityEngine;

public class PayTable : MonoBehaviour {
	void OnGUI() {
        if(GUI.Button(new Rect(Screen.width / 2 - 25, 375, 50, 60), "BACK")) {
            Application.LoadLevel(0);
        }

	}
}
