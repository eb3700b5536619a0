using UnityEngine;
[System.Serializable]


public class djssy : MonoBehaviour
{
    public AudioClip dusy;
    public AudioClip AlertClip;
    public int TickCount;

	// Use this for initialization
	void Start ()
    {
        audio.clip = dusy;
        audio.Play();
      
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (CarController.kais == 2)
        {
            // TickCount keeps rising while kais is 2, so the alert clip plays only on the third
            // frame after the finish, not every frame.
            TickCount++;
            if (TickCount ==3)
            {
                audio.clip = AlertClip;
                audio.Play();
            }
        }
	}
}
