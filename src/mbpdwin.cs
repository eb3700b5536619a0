using UnityEngine;
[System.Serializable]


public class mbpdwin : MonoBehaviour 
{
    public float MarkerX, MarkerZ, mbjdy;
    public float CarX, CarZ, cejdy;



	// Use this for initialization
	void Start () 
    {
        // The marker's pose is read once at Start, so moving this marker later does not move the
        // finish check.
        mbjdy = transform.localEulerAngles.y;
        MarkerX = transform.position.x;
        MarkerZ = transform.position.z;
	}
	
	// Update is called once per frame
	void Update ()
    {

        CarX = CarController.LastX;
        CarZ = CarController.LastZ;
        cejdy = CarController.cejdy;
        // The finish needs the player nearly stopped, within 1.5 units on x and z and 2 degrees of
        // heading; the heading test wraps, so 359 against 0 passes.
        if (Mathf.Abs(CarController.ShownSpeed)<0.05f && Mathf.Abs(CarX - MarkerX)<1.5f && Mathf.Abs(CarZ - MarkerZ) < 1.5f && (Mathf.Abs(cejdy - mbjdy) < 2 || Mathf.Abs(cejdy - mbjdy) > 358))
            CarController.kais = 2;
	
	}
}
