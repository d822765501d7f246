/*
 * Drives one reel through a start, spin and stop cycle, rotating it about its Y axis each frame.
 * It picks which pay bar to wait on from its own object name. It stops only once its speed is low
 * and that bar reports a symbol, then tells GameMaster and rolls new random limits for the next
 * spin.
 */
using UnityEngine;

public class Spinner : MonoBehaviour {
    private float maxSpeed;
    private float currentSpeed;
    private int maxRotations;
    private float rotations;
    private int changeDuration;    
    private int stopThreshold;

    private Transform myTransform;

    public SlotState gameState;

    public AudioClip stopSound;

    public Transform payBar1;
    public Transform payBar2;
    public Transform payBar3;

    // Use this for initialization
    void Start() {
       this.myTransform = this.transform;
       ResetSpinner();     
    }

    // Update is called once per frame
    void Update() {
        
        if(this.gameState == SlotState.isStarting) {
            this.rotations = 0;
            // Accelerates at twice maxSpeed per second, so full speed is reached in about half a
            // second.
            currentSpeed += maxSpeed * Time.deltaTime * 2;
            if(currentSpeed >= maxSpeed) {
                this.currentSpeed = maxSpeed;
                this.gameState = SlotState.isSpinning;
            }
        }
        if(this.gameState == SlotState.isStopping) {
            // Slows by maxSpeed / changeDuration per second. For example, from 900 with a duration
            // of 5, speed falls 180 per second and reaches a threshold of 200 after about 3.9
            // seconds.
            currentSpeed -= maxSpeed * Time.deltaTime / changeDuration;
            // Below the threshold the reel keeps slowing each frame until its pay bar is over a
            // symbol.
            if(this.currentSpeed <= stopThreshold) {
                if(this.myTransform.name == "Spinner1") {
                    if(payBar1.GetComponent<PayBar1>()._onPayItem) {
                        StopSpinner();
                    }
                }
                if(this.myTransform.name == "Spinner2") {
                    if(payBar2.GetComponent<PayBar2>()._onPayItem) {
                        StopSpinner();
                    }
                }
                if(this.myTransform.name == "Spinner3") {
                    if(payBar3.GetComponent<PayBar3>()._onPayItem) {
                        StopSpinner();
                    }
                }
                
                
            }
        }
        if(gameState == SlotState.isSpinning && rotations >= maxRotations) {
            this.gameState = SlotState.isStopping;
        }
        
        this.myTransform.Rotate(0, currentSpeed * Time.deltaTime, 0);
        // Counts progress in full turns of 360 degrees.
        this.rotations += currentSpeed * Time.deltaTime / 360;
        
        
    }
    
    private void StopSpinner() {
        
        this.currentSpeed = 0;
        audio.PlayOneShot(this.stopSound);
        this.gameState = SlotState.isStopped;
        GameMaster.GM.StopSpinning();
        ResetSpinner();
    }
    
    void ResetSpinner() {
        maxSpeed = Random.Range(800,1000);
        // The integer overload excludes its upper bound, so this is always 1. Likewise
        // changeDuration is 4 or 5, and stopThreshold is 175 to 249.
        maxRotations = Random.Range(1, 2);
        changeDuration = Random.Range(4,6);
        stopThreshold = Random.Range(175, 250);
    }
}
