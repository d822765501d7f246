using UnityEngine;

/// <summary>
/// OnTriggerStay repeats every physics step while overlapping, so clearing the shared
/// GameMaster.CHECKFORSCORE lets only the first touch log. Nothing here sets it back to true.
/// </summary>
public class SpinCollider : MonoBehaviour {
    private Transform myTransform;

    // Use this for initialization
    private void Start() {
        // Initialize this gameObjects Transform
        myTransform = transform;
    }

    // Invoked when a trigger collider has overlapped a different collider.
    private void OnTriggerStay(Collider other) {
        // If a pay bar has been hit while scoring is still being checked
        if (other.CompareTag("PayBar") && GameMaster.CHECKFORSCORE) {
            // Output this gameObjects name
            Debug.Log(myTransform.name);

            // Don't check for any more collisions this round (so that it won't score twice)
            GameMaster.CHECKFORSCORE = false;
        }
    }
}
