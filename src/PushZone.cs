/*
 * Sets IsInZone to 1 while a car is inside, and on entry replaces the car's acceleration step
 * jiasd with PushAmount. Exit leaves that jiasd value in place.
 */
using UnityEngine;
[System.Serializable]


public class PushZone : MonoBehaviour {
public int isTriggered;
	public int zhuanwanmby;
	public float PushAmount = 0.003f;
	 
     void OnTriggerEnter(Collider collider) {
         CarController controller = (CarController)collider.GetComponent(typeof(CarController));
         if (controller == null)
         return;
		controller.IsInZone = 1;
		controller.jiasd = PushAmount;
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
