/*
 * A trigger that stops any car entering it by zeroing its speed and its acceleration step jiasd,
 * and sets IsInZone while the car is inside. When a non-player car enters, it also zeroes
 * uiyoux.shengming and sets kais to 3, which freezes all cars. Exit does not restore jiasd.
 */
using UnityEngine;
[System.Serializable]


public class DeathZone : MonoBehaviour {
public int isTriggered;
	public int zhuanwanmby;
	
	
	
	 
     void OnTriggerEnter(Collider collider) {
        CarController controller = (CarController)collider.GetComponent(typeof(CarController));
        if (controller == null)
        return;
		controller.IsInZone = 1;
		controller.speed =  0;
        controller.jiasd = 0;
        if (controller.IsPlayer == 0)
        {
            uiyoux.shengming = 0; CarController.kais = 3;
        }
		 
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
