/*
 * Reports which symbol collider currently overlaps this trigger. Trigger enter and exit set or
 * clear one flag per symbol, matched by the collider's object name. While GameMaster.CHECKFORSCORE
 * is set, Update writes that symbol's code into GameMaster.bar2Score each frame and raises
 * bar2Hit, one of the three hits GameMaster.Update needs before scoring.
 */
using UnityEngine;

public class PayBar2 : MonoBehaviour {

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
		
		// Waking the rigidbody every frame keeps it from sleeping, so trigger events keep arriving
		// as symbols pass.
		_myTransform.rigidbody.WakeUp();
		
		if ( GameMaster.CHECKFORSCORE) {
			
			if ( _banana ) {
				GameMaster.bar2Score = 5;
			}
			if ( _seven ) {
				GameMaster.bar2Score = 6;
			}
			if ( _bar ) {
				GameMaster.bar2Score = 4;
			}
			if ( _orange ) {
				GameMaster.bar2Score = 3;
			}
			if ( _pear ) {
				GameMaster.bar2Score = 2;
			}
			// Later checks overwrite earlier ones, so cherry takes priority when several flags are
			// set, e.g. banana and cherry give 1.
			if ( _cherry ) {
				GameMaster.bar2Score = 1;
			}
			GameMaster.bar2Hit = true;
		}
		
		
	}

	void OnTriggerExit(Collider other) {
		// _onPayItem is cleared on any exit, whatever the collider's name.
		_onPayItem = false;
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
