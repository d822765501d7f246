using UnityEngine;

public class PayTable : MonoBehaviour {
	void OnGUI() {
        // Centred: the x offset of 25 is half the 50 wide button.
        if(GUI.Button(new Rect((float)(Screen.width / 2 - 25), 375f, 50f, 60f), "BACK")) {
            Application.LoadLevel(0);
        }

	}
}
