/*
 * On entry, gives the car this zone's zhuanwanmby as its TargetYaw, which AI cars steer toward in
 * CarController. IsInZone is 1 while the car is inside, and exit leaves TargetYaw unchanged.
 */
using UnityEngine;
[System.Serializable]


public class TurnZone : MonoBehaviour {
public int isTriggered;
	public int zhuanwanmby;
	
	
	
	 
     void OnTriggerEnter(Collider collider) {
        CarController controller = (CarController)collider.GetComponent(typeof(CarController));
         if (controller == null)
         return;
		controller.IsInZone = 1;
		controller.TargetYaw =  zhuanwanmby;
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
