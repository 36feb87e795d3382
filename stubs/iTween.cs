// Stands in for the iTween animation library: MoveTo only, a straight line to the point over that
// many seconds of game time.
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, t;

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
		tween.t = 0;
	}

	void Update()
	{
		if (t >= time)
			return;
		t = Mathf.Clamp(t + Time.deltaTime, 0, time);
		transform.position = from + (to - from) * (t / time);
	}
}
