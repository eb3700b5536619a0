using UnityEngine;
[System.Serializable]


// The race screen: it holds the lives and starts the race.
public class uiyoux : MonoBehaviour
{
    public static int shengming;

	void Start () 
	{
        shengming = 3;
	}
	
	void Update () 
	{
        // Not in Start: the cars' Start sets kais back to 0.
        if (CarController.kais == 0)
            CarController.kais = 1;
	}
}
