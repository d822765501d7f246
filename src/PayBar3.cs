/*
 * Tracks which reel symbol sits under the third pay bar and reports its score to GameMaster.
 * Trigger enter and exit events set or clear one flag per symbol, chosen by the other collider's
 * name. They also set a general flag that Spinner polls to decide when reel three may stop. While
 * GameMaster.CHECKFORSCORE is set, each frame turns the flags into bar3Score and sets bar3Hit.
 */
using UnityEngine;

public class PayBar3 : MonoBehaviour {
    public bool _banana;
    public bool _seven;
    public bool _bar;
    public bool _orange;
    public bool _pear;
    public bool _cherry;
    /// <summary>
    /// Set by any entering collider and cleared by any leaving one, whatever its name.
    /// </summary>
    public bool _onPayItem;

    private Transform _myTransform;

    void Start() {
        // get the game object's transform
        this._myTransform = this.transform;
    }

    void Update() {
        // Keeps the rigidbody awake every frame so the physics engine keeps reporting trigger
        // contacts.
        this._myTransform.rigidbody.WakeUp();
        
        // Later checks overwrite earlier ones, so cherry (1) beats every other symbol whose flag
        // is also true. If no flag is true, the old score stays but bar3Hit is still set.
        if(GameMaster.CHECKFORSCORE) {
            if(this._banana) {
                GameMaster.bar3Score = 5;
            }
            if(this._seven) {
                GameMaster.bar3Score = 6;
            }
            if(this._bar) {
                GameMaster.bar3Score = 4;
            }
            if(this._orange) {
                GameMaster.bar3Score = 3;
            }
            if(this._pear) {
                GameMaster.bar3Score = 2;
            }
            if(this._cherry) {
                GameMaster.bar3Score = 1;
            }
            GameMaster.bar3Hit = true;
        }
    }
    void OnTriggerExit(Collider other) {
        this._onPayItem = false;
        switch(other.name) {
            case "bananaCollider":
                this._banana = false;
                break;
            case "barCollider":
                this._bar = false;
                break;
            case "cherryCollider":
                this._cherry = false;
                break;
            case "orangeCollider":
                this._orange = false;
                break;
            case "pearCollider":
                this._pear = false;
                break;
            case "sevenCollider":
                this._seven = false;
                break;
                
        }
    }
    void OnTriggerEnter(Collider other) {
        this._onPayItem = true;
        switch(other.name) {
            case "bananaCollider":
                this._banana = true;
                break;
            case "barCollider":
                this._bar = true;
                break;
            case "cherryCollider":
                this._cherry = true;
                break;
            case "orangeCollider":
                this._orange = true;
                break;
            case "pearCollider":
                this._pear = true;
                break;
            case "sevenCollider":
                this._seven = true;
                break;
                
        }
    }
}
