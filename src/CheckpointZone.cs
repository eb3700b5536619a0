using UnityEngine;
[System.Serializable]


public class CheckpointZone : MonoBehaviour {
	public int Checkpoint;
	 
     /// <summary>
     /// A car that enters records this checkpoint; CarController counts the laps from it.
     /// </summary>
     void OnTriggerEnter(Collider collider) {
        CarController controller = (CarController)collider.GetComponent(typeof(CarController));
         if (controller == null)
         return;
		controller.LapCheckpoint = Checkpoint;
     }
}
