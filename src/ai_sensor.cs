/// <summary>
/// Turns trigger contacts with tagged colliders into messages sent to this object's own components.
/// Entering or leaving a braking zone or a turn zone each sends one message. Each of the four flags
/// blocks repeats of its case for two seconds, until its Invoke call clears it.
/// </summary>
[System.Serializable]
public class ai_sensor : UnityEngine.MonoBehaviour
{
	bool can1;
	bool can2;
	bool can3;
	bool can4;
	
	public virtual void Start ()
	{
	}
	
	public virtual void FixedUpdate ()
	{
	}
	
	public virtual void c1false ()
	{
		can1 = false;
	}
	
	public virtual void c2false ()
	{
		can2 = false;
	}
	
	public virtual void c3false ()
	{
		can3 = false;
	}
	
	public virtual void c4false ()
	{
		can4 = false;
	}
	
	public virtual void OnTriggerEnter (UnityEngine.Collider other)
	{
		if (other.gameObject.tag.Equals("braking") && can1 == false)
		{
			can1 = true;
			gameObject.SendMessage("brake_lagao");
			Invoke("c1false", 2.0f);
		}
		else
		{
			if (other.gameObject.tag.Equals("t_left") == true && can2 == false)
			{
				can2 = true;
				gameObject.SendMessage("l_turn");
				Invoke("c2false", 2.0f);
			}
			else
			{
				// Shares can2 with the left turn, so of a left and a right entry within two
				// seconds only the first sends a message.
				if (other.gameObject.tag.Equals("t_rite") == true && can2 == false)
				{
					can2 = true;
					gameObject.SendMessage("r_turn");
					Invoke("c2false", 2.0f);
				}
			}
		}
	}
	
	public virtual void OnTriggerExit (UnityEngine.Collider other)
	{
		if (other.gameObject.tag.Equals("braking") == true && can3 == false)
		{
			can3 = true;
			gameObject.SendMessage("race_do");
			Invoke("c3false", 2.0f);
		}
		else
		{
			// Leaving either turn tag sends the same message.
			if ((other.gameObject.tag.Equals("t_left") == true || other.gameObject.tag.Equals("t_rite") == true) && can4 == false)
			{
				can4 = true;
				gameObject.SendMessage("seedha");
				Invoke("c4false", 2.0f);
			}
		}
	}
}
