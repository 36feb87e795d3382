// Stands in for the analytics service: it sends nothing and prints the button event it was given.
using UnityEngine;

public class analytics : MonoBehaviour
{
	void telterel_button(string button) { System.Console.WriteLine("analytics: " + button); }
}
