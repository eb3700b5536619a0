/*
 * Each frame, blends the material colour from colorStart to colorEnd and back, taking 2 × duration
 * seconds for the round trip.
 */
using UnityEngine;
[System.Serializable]


public class bianss : MonoBehaviour {
	
	public Color colorStart = Color.red;
	    public Color colorEnd = Color.green;
	    public float duration = 1.0F;

	// Update is called once per frame
	void Update () {
		float t = Mathf.PingPong(Time.time, duration) / duration;
        renderer.material.color = Color.Lerp(colorStart, colorEnd, t);
	
	}	
}
