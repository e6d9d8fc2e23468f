/*
 * Shows a short-lived popup that prints the string passed to setText after a plus sign. It rises
 * 1.2 units per second, turns to face the object named "Main Camera" every frame, and destroys
 * itself after 0.7 seconds.
 */
using UnityEngine;

public class Text : MonoBehaviour {
	public GameObject text;
	float time;
	void Start () {
		time = 0;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		transform.position = new Vector3 (transform.position.x, transform.position.y + Time.deltaTime*1.2f, transform.position.z);
		if (time > 0.7f) {
						Destroy (gameObject);
		}
		transform.LookAt (GameObject.Find ("Main Camera").transform);
	}

	public void setText(string number)
	{
		text.GetComponent<TextMesh>().text = "+" + number;
	}
}
