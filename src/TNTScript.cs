/*
 * Explodes once when created: each object tagged "box" within radius is pushed away from this
 * point by a force that fades linearly with distance. Example: a box 250 units away gets 0.75 of
 * the default power, which is 75000.
 */
using UnityEngine;

public class TNTScript : MonoBehaviour {

	public float radius = 1000;
	public float power = 100000;
	
	void Start () {
		Vector2 explosionPos = transform.position;
		Debug.Log (explosionPos);
		Collider2D[] colliders = Physics2D.OverlapCircleAll(explosionPos, radius); 
		foreach (Collider2D hit in colliders) {
			if (hit.tag=="box")
			{
				Debug.Log ("boom");
				
				Vector2 dir = hit.transform.position;
				Vector2 dist = dir - explosionPos; 
				float wearoff = 1 - (dist.magnitude / radius); 
				
				hit.GetComponent<Rigidbody2D> ().AddForce ((dist.normalized * power) * wearoff); //adding force to them
			}
			
		}
	}//Start

	void Update () {
	
	}//Update
}//Class
