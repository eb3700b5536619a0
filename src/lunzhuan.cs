using UnityEngine;
[System.Serializable]


public class lunzhuan : MonoBehaviour
{

    public GameObject obj;
    private CarController qice;
	// Use this for initialization
	void Start () 
    {
        qice = (CarController)FindObjectOfType(typeof(CarController));


    }
	
	// Update is called once per frame
	void Update () 
    {
        // qice is the first CarController found in the scene, so the wheel turns with that car's
        // speed, 23 degrees per unit of speed per frame, not scaled by frame time.
        transform.Rotate(Vector3.right * (qice.speed*23));
    }
}
