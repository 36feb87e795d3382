/*
 * Turns this object toward the children of waypoint_parent, one at a time and in child order. It
 * moves on to the next child once the object is within 15 units of the current one on the XZ
 * plane. After the last child it either stops or wraps to the first, depending on loop. Trigger
 * zones tagged for braking or turning send messages to the other components on the same object.
 */
using UnityEngine;

public class waypoint : MonoBehaviour {

	public GameObject waypoint_parent;
	public float speed;
	float distance;
	int point;
	private Transform[] waypoint_transform;
	int i;
	public bool loop;
	bool stopped;
	public void Awake()
	{
		point = 0;
		// The child list is read once here, so children added later are not followed.
		this.waypoint_transform = new Transform[this.waypoint_parent.transform.GetChildCount()];
		i = 0;
		while (i < this.waypoint_parent.transform.GetChildCount())
		{
			this.waypoint_transform[i] = this.waypoint_parent.transform.GetChild(i).transform;
			i++;
		}
	}
	/// <summary>
	/// Once stopped is set, Update skips all steering and point advancing.
	/// </summary>
	void stop_car(){
		stopped=true;
		speed=0;
	}

	public void Update()
	{
		Debug.DrawRay(transform.position,Vector3.down*100,Color.green);
		if(stopped==false){
			// Only x and z count, so a height difference does not keep a waypoint out of reach.
			distance = Vector2.Distance(new Vector2(transform.position.x,transform.position.z), new Vector2(this.waypoint_transform[this.point].position.x,this.waypoint_transform[this.point].position.z));
			// speed*deltaTime is the Slerp fraction; with speed 2 at 60 fps the object turns about
			// 3.3% of the remaining angle each frame.
			transform.rotation=Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(this.waypoint_transform[this.point].position - transform.position), speed * Time.deltaTime);
		if (!(distance >= 15f))
		{
			// On the last child, a non-looping path stops here and a looping one starts over at
			// child 0.
			if (this.point == this.waypoint_parent.transform.GetChildCount() - 1)
			{
				if(loop==false)
					stopped=true;
				else{
					
					point = 0;
				}
			}
			else
			{
				this.point++;
			}
		}
		}
	}

	/// <summary>
	/// SendMessage calls the named method on every component of this GameObject.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag.Equals("braking")){
			SendMessage("brake_lagao");
		}else if(other.gameObject.tag.Equals("t_left")){
			SendMessage("l_turn");		
		}else if(other.gameObject.tag.Equals("t_rite")){		
			SendMessage("r_turn");
		}
	}

	/// <summary>
	/// Leaving a braking zone sends race_do, and leaving either turn zone sends seedha.
	/// </summary>
	void OnTriggerExit(Collider other){
		if(other.gameObject.tag.Equals("braking")){
			SendMessage("race_do");
		}else if(other.gameObject.tag.Equals("t_left") || other.gameObject.tag.Equals("t_rite")){
			SendMessage("seedha");		
		}
	}
}
