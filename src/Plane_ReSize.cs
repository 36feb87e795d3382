/// <summary>
/// Scales this object to the main camera's view after one second.
/// </summary>
[System.Serializable]
public class Plane_ReSize : UnityEngine.MonoBehaviour
{
	public System.Collections.IEnumerator Start()
	{
		yield return new UnityEngine.WaitForSeconds(1);
		float height = UnityEngine.Camera.main.orthographicSize * 0.2f;
		// Width follows the screen's aspect ratio: height 2 at 1920x1080 gives width about 3.56.
		float width = height / UnityEngine.Screen.height * UnityEngine.Screen.width;
		transform.localScale = new UnityEngine.Vector3(width, 0.1f, height);
	}
}
