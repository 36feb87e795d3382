using UnityEngine;

/// <summary>
/// Drives its car from final_jugaar's race_set, brake_set, steer_set and nos_set, and reports the
/// distance driven as progress: p1 to p3 for ai_car_final1 to 3, p4 for the player's car.
/// </summary>
public class omni : MonoBehaviour {
	public static int gear,p1,p2,p3,p4;
	public float top_speed=50,accel=10,brake_pull=20,nos_boost=1.5f,turn_speed=60;
	// The scene sets this to the track's length.
	public float lap_length=500;
	float throttle,steer,distance;
	bool brake,nos;
	int lap;

	void race_set(float t){
		throttle = t;
	}
	void brake_set(bool b){
		brake = b;
	}
	void steer_set(float s){
		steer = s;
	}
	void nos_set(bool n){
		nos = n;
	}

	void FixedUpdate(){
		// Speed along the car's forward, so a zeroed velocity (the reset button) stops it.
		float v = Vector3.Dot(rigidbody.velocity, transform.forward);
		float boost = nos ? nos_boost : 1;
		v = Mathf.Clamp(v + throttle*accel*boost*Time.deltaTime, -top_speed*boost, top_speed*boost);
		// The brake only slows forward motion, so braking with the throttle back reverses the car.
		if(brake && v > 0)
			v = Mathf.Clamp(v - brake_pull*Time.deltaTime, 0, v);
		transform.Rotate(0, steer*turn_speed*Time.deltaTime, 0);
		rigidbody.velocity = transform.forward*v;
		distance += v*Time.deltaTime;

		int now = 1 + Mathf.FloorToInt(distance/lap_length);
		bool new_lap = now > lap;
		if(new_lap)
			lap = now;
		if(gameObject.name.Equals("ai_car_final1")){
			p1 = (int)distance;
			if(new_lap)
				gameObject.SendMessage("ailap1",lap);
		}else if(gameObject.name.Equals("ai_car_final2")){
			p2 = (int)distance;
			if(new_lap)
				gameObject.SendMessage("ailap2",lap);
		}else if(gameObject.name.Equals("ai_car_final3")){
			p3 = (int)distance;
			if(new_lap)
				gameObject.SendMessage("ailap3",lap);
		}else{
			p4 = (int)distance;
			// R while the throttle is back, else one more gear for each fifth of top speed.
			if(throttle < 0)
				gear = 0;
			else
				gear = Mathf.Clamp(1 + Mathf.FloorToInt(v*5/top_speed), 1, 5);
			if(new_lap){
				gameObject.SendMessage("lap_num",lap);
				// Lap knockout: each lap after the first knocks out the last car.
				if(lap > 1 && PlayerPrefs.GetInt("mode",0)==1)
					gameObject.SendMessage("farig");
			}
			gameObject.SendMessage("my_pos",p4);
			gameObject.SendMessage("ai1",p1);
			gameObject.SendMessage("ai2",p2);
			gameObject.SendMessage("ai3",p3);
		}
	}
}
