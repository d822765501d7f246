/*
 * Tilts a coin randomly once, then spins it each frame about its x axis at a random speed.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	
	Transform _myTransform;
	float rotateSpeed;
	
	void Start () {
		
		_myTransform = transform;
		_myTransform.Rotate (0, 0, Random.Range (-30, 30));
		rotateSpeed = Random.Range (500, 800);
		
	}

	void Update () {
		
		_myTransform.Rotate ( Vector3.right * Time.deltaTime * rotateSpeed );
		
	}
	
}
