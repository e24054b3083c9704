/*
 * Moves an animated object around the object tagged "Player" by wandering between random target
 * points. Every 200 to 300 frames, Update picks a new point within 400 units of the player on x
 * and z. It then switches to turn speeds and schedules WaitForTurn, which restores walk speeds 3
 * seconds later. Each frame while isDead is 0, it keeps the walk clip playing, eases its rotation
 * toward the point and steps toward it.
 */
using UnityEngine;
using System.Collections;

public class AttackScript : MonoBehaviour {

public int isDead;
public int abForTime;
public float totalTime;
	public float WalkSpeed;
	public float TurnSpeed;
	public float AnimalSpeed;
	public float AnimSpeed;
	public float AnimTurnSpeed;
	public float AnimWalkSpeed;
	public  float distance;
	public Vector3 targetPos= Vector3.zero;
	public Vector3 targetPosition;
	public int timethink;
	public int ab;

	void Start () {
		ab = 1;
		isDead=0;
		totalTime = 8;
		// Measured once from targetPos, which is the origin unless set elsewhere, and not updated
		// afterwards.
		distance=Vector3.Distance(transform.position, targetPos);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(isDead==0)
		{
			if(timethink<=0)
			{
				targetPosition=new Vector3(GameObject.FindGameObjectWithTag("Player").transform.position.x+Random.Range(-400,400),0,GameObject.FindGameObjectWithTag("Player").transform.position.z+Random.Range(-400,400));			
				// Counts frames, not seconds, so the real interval depends on frame rate; for
				// example, 250 frames at 60 fps is about 4.2 seconds.
				timethink=Random.Range(200,300);
				AnimalSpeed=TurnSpeed;
				AnimSpeed=AnimTurnSpeed;
				Invoke("WaitForTurn",3f);
			}else
			{
				timethink--;
			}
			if(!(GetComponent<Animation>().IsPlaying("walk")))
			{
				GetComponent<Animation>().CrossFade("walk",AnimSpeed);
			}
			// Giving the target the object's own height keeps LookRotation level and stops
			// MoveTowards from climbing or sinking.
			targetPosition.y=transform.position.y;
			var rotation= Quaternion.LookRotation((targetPosition-transform.position).normalized);
			// Each frame closes a fraction of the remaining angle, so turns slow down as they near
			// the target direction.
			transform.rotation=Quaternion.Lerp(transform.rotation, rotation,Time.deltaTime*2f);			
			transform.position=Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime*AnimalSpeed);		
		}
		
		
		
		
	}
	
	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(2);
	}
	
	void WaitForTurn()
	{
		AnimalSpeed=WalkSpeed;
		AnimSpeed=AnimWalkSpeed;
	
	}
}
