using System;
using UnityEngine;

/// <summary>
/// The game's scenes, built in code in place of Unity's scene files; the art is the engine
/// stand-in's blank placeholders.
/// </summary>
public static class scenes {
	// A material asset outlives scene loads.
	static Material car = new Material{name = "car"};
	// The race loop: a circle through the start, heading +z.
	const float radius = 80;
	const int points = 16;

	public static void register(){
		Engine.scenes["menu"] = menu_scene;
		Engine.scenes["race1"] = race;
		Engine.scenes["race2"] = race;
		Engine.scenes["race3"] = race;
		Engine.scenes["showcase"] = showcase;
	}

	static void main_camera(){
		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 5;
		cam.AddComponent<AudioListener>();
		cam.AddComponent<audio_controller>();
		cam.AddComponent<analytics>();
	}

	static GameObject ad(string name){
		GameObject o = new GameObject(name);
		o.AddComponent<ads>();
		return o;
	}

	static void menu_scene(){
		main_camera();
		GameObject bnr = ad("bnr");
		GameObject gari = new GameObject("gari");
		gari.transform.position = new Vector3(-12,0,-3);
		new GameObject("plane").AddComponent<Plane_ReSize>();
		menu m = new GameObject("menu").AddComponent<menu>();
		m.gari = gari;
		m.bnr = bnr;
		m.mat = car;
	}

	static void race(){
		main_camera();
		GameObject bnr = ad("bnr"), uad = ad("uad");
		GameObject waypoints = new GameObject("waypoints");
		for(int i=1;i<=points;i++){
			float a = 2*MathF.PI*i/points;
			GameObject p = new GameObject("point" + i);
			p.transform.position = new Vector3(radius - radius*MathF.Cos(a),0,radius*MathF.Sin(a));
			p.transform.parent = waypoints.transform;
		}
		float lap_length = 2*MathF.PI*radius;

		GameObject[] ai_cars = new GameObject[3];
		for(int i=0;i<3;i++){
			GameObject ai = car_object("ai_car_final" + (i+1), "ai_car_final", new Vector3(-4*(i+1),0,0), lap_length);
			// The AI cars differ in top speed, so that places change.
			ai.GetComponent<omni>().top_speed = 44 + 4*i;
			waypoint w = ai.AddComponent<waypoint>();
			w.waypoint_parent = waypoints;
			w.loop = true;
			w.speed = 3;
			ai.AddComponent<ai_sensor>();
			ai_cars[i] = ai;
		}

		GameObject player = car_object("car", "Player", Vector3.zero, lap_length);
		final_jugaar f = player.GetComponent<final_jugaar>();
		f.ai_cars = ai_cars;
		f.uad = uad;
		f.bnr = bnr;
		f.topSpeed = 100;
		f.stopAngle = -120;
		f.topSpeedAngle = 120;
		GameObject meter = new GameObject("meter");
		meter.transform.parent = player.transform;
		meter_controller mc = meter.AddComponent<meter_controller>();
		mc.topSpeed = 100;
		mc.stopAngle = -120;
		mc.topSpeedAngle = 120;

		zone("braking", new Vector3(2*radius,0,0));
		zone("t_left", new Vector3(radius,0,radius));
		zone("t_rite", new Vector3(radius,0,-radius));
	}

	static GameObject car_object(string name, string tag, Vector3 position, float lap_length){
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = position;
		o.AddComponent<Rigidbody>();
		o.AddComponent<final_jugaar>();
		o.AddComponent<omni>().lap_length = lap_length;
		return o;
	}

	static void zone(string tag, Vector3 position){
		GameObject z = new GameObject(tag);
		z.tag = tag;
		z.transform.position = position;
		z.AddComponent<Collider>();
	}

	static void showcase(){
		showcaseControl s = new GameObject("showcase").AddComponent<showcaseControl>();
		s.meshrenders = new GameObject[3];
		for(int i=0;i<3;i++){
			s.meshrenders[i] = new GameObject("car" + (i+1));
			s.meshrenders[i].SetActive(i==0);
		}
		s.rotationSpeed = 4;
	}
}
