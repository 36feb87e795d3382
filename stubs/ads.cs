// Stands in for the ad service: it shows no ad and prints a line of what it was asked.
using UnityEngine;

public class ads : MonoBehaviour
{
	void ShowInterstitial() { System.Console.WriteLine(gameObject.name + ": interstitial"); }
	void show_banner() { System.Console.WriteLine(gameObject.name + ": show banner"); }
	void hide_banner() { System.Console.WriteLine(gameObject.name + ": hide banner"); }
	void call_uad() { System.Console.WriteLine(gameObject.name + ": call uad"); }
}
