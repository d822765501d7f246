/*
 * Reports which symbol collider currently overlaps this trigger. OnTriggerEnter and OnTriggerExit
 * set or clear one flag per symbol, matched by the collider's object name, and set or clear
 * _onPayItem for any collider. While GameMaster.CHECKFORSCORE is set, Update writes the symbol's
 * code into GameMaster.bar1Score every frame and raises bar1Hit, which GameMaster.Update waits on
 * together with the other two bars.
 */
using UnityEngine;


public class PayBar1 : MonoBehaviour {
	
	public bool _banana;
	public bool _seven;
	public bool _bar;
	public bool _orange;
	public bool _pear;
	public bool _cherry;
	
	public bool _onPayItem;
	
	Transform _myTransform;
	
	
	void Start () {
		_myTransform = transform;
	}
	
	
	void Update () {
		
		// Waking the rigidbody every frame keeps it from sleeping, so trigger enter and exit
		// events keep arriving.
		_myTransform.rigidbody.WakeUp();
		
		if ( GameMaster.CHECKFORSCORE) {
			
			if ( _banana ) {
				GameMaster.bar1Score = 5;
			}
			if ( _seven ) {
				GameMaster.bar1Score = 6;
			}
			if ( _bar ) {
				GameMaster.bar1Score = 4;
			}
			if ( _orange ) {
				GameMaster.bar1Score = 3;
			}
			if ( _pear ) {
				GameMaster.bar1Score = 2;
			}
			// Later checks overwrite earlier ones, so if several flags are set cherry wins, e.g.
			// seven and cherry give 1.
			if ( _cherry ) {
				GameMaster.bar1Score = 1;
			}
			GameMaster.bar1Hit = true;
		}
		
	}
	
	void OnTriggerExit(Collider other) {
		_onPayItem = false;
		// Names that match no case leave every symbol flag unchanged.
		switch (other.name) {
			case "bananaCollider":
				_banana = false;
				break;
			case "barCollider":
				_bar = false;
				break;
			case "cherryCollider":
				_cherry = false;
				break;
			case "orangeCollider":
				_orange = false;
				break;
			case "pearCollider":
				_pear = false;
				break;
			case "sevenCollider":
				_seven = false;
				break;
			default:
				break;
		}
	}
	
	void OnTriggerEnter(Collider other) {
		_onPayItem = true;
		switch (other.name) {
			case "bananaCollider":
				_banana = true;
				break;
			case "barCollider":
				_bar = true;
				break;
			case "cherryCollider":
				_cherry = true;
				break;
			case "orangeCollider":
				_orange = true;
				break;
			case "pearCollider":
				_pear = true;
				break;
			case "sevenCollider":
				_seven = true;
				break;
			default:
				break;
		}
	}
}
