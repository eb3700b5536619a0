/*
 * Stops any car that enters by zeroing its speed and its acceleration step jiasd, and sets
 * IsInZone while the car is inside. Exit does not restore jiasd.
 */
using UnityEngine;
[System.Serializable]


public class pzting : MonoBehaviour {
public int isTriggered;
	public int zhuanwanmby;
	
	
	
	 
     void OnTriggerEnter(Collider collider) {
        CarController controller = (CarController)collider.GetComponent(typeof(CarController));
        if (controller == null)
        return;
		controller.IsInZone = 1;
		controller.speed =  0;
        controller.jiasd = 0;
        isTriggered = 1;
    }
     void OnTriggerExit(Collider collider)
	 {
        CarController controller = (CarController)collider.GetComponent(typeof(CarController));
        if (controller == null)
        return;
		 controller.IsInZone = 0;
        isTriggered = 0;
    }
}
