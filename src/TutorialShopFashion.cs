/*
 * Has the same shape as TutorialShop: a public state reset to 0 in Start, bantay and text
 * references, and an empty Update.
 */
using UnityEngine;

public class TutorialShopFashion : MonoBehaviour {
	public int state;
	public GameObject bantay;
	public GameObject text;
	// Use this for initialization
	void Start () {
		state = 0;
	}
	
	void Update () {
	
	}
}
