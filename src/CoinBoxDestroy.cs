/*
 * Sinks its object along its local down axis at one unit per second, destroying it once world y
 * falls below -2.
 */
using UnityEngine;

public class CoinBoxDestroy : MonoBehaviour {
	
	Transform _myTransform;
	
	void Start () {
		_myTransform = transform;
	}

	void Update () {
	
		_myTransform.Translate( Vector3.down * Time.deltaTime);
		
		if ( _myTransform.position.y < -2) {
			Destroy (gameObject);
		}
		
	}
}
