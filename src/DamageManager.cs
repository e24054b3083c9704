/*
 * Subtracts hits from hitpoints through Damage; the first frame Update finds them at or below
 * zero, it spawns both prefabs, pushes every rigidbody within radius outward and destroys its own
 * object.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour {


	public Transform spawnobject;
	public GameObject explosion;






	public float hitpoints=100;
	
	
	
	
	
	public float radius = 3;
	
	public float power = 100;
	
	
	
	
	
	
	
	
	
	



	
	// Use this for initialization
	void Start () {
		
	
		
	}
	
	
	
	
	// Update is called once per frame
	void Update () {

		if (hitpoints <= 0) 
		{

            Instantiate(spawnobject, transform.position, transform.rotation);
				
			Instantiate(explosion, transform.position, Quaternion.identity);


			
			
			
			Vector3 explosionPosition = transform.position;
			Collider[] colliders = Physics.OverlapSphere (explosionPosition, radius);
			
			
			
			foreach (Collider hit in colliders) {
				
				if (hit.gameObject.GetComponent ("Rigidbody") as Rigidbody) {
					Rigidbody h = hit.gameObject.GetComponent ("Rigidbody") as Rigidbody;
					
					
					// The final 3.0 is the upward modifier, which lifts each body as well as
					// pushing it away from the centre.
					h.AddExplosionForce (power, explosionPosition, radius, 3.0f);
					
					
				}
			}
			
			
			
			Destroy (gameObject);
			
		}




	
	}




	void Damage (float damage)
	{
		hitpoints = hitpoints - damage;


	}








}
