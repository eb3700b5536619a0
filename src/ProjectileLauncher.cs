/*
 * At Start, spawns one of four Rigidbody prefabs at this object's pose, chosen by uikais.cepz
 * values 1 to 4. It also stores in SharedTargetName the object name that SmoothFollow.Start looks
 * up as its target. Any other cepz value spawns nothing and leaves the name unchanged.
 */
using UnityEngine;
[System.Serializable]


public class ProjectileLauncher : MonoBehaviour
{
     public Rigidbody projectilea;
     public Rigidbody projectileb;
     public Rigidbody projectilec;
     public Rigidbody projectiled;
    
    /// <summary>
    /// Static so SmoothFollow can read it. This Start must run before SmoothFollow.Start for the
    /// camera to pick up the new name.
    /// </summary>
    [System.NonSerialized]
    public static string SharedTargetName = "blldmb";

	void Start () 
    {

        
             if (uikais.cepz ==1)
        {SharedTargetName="blldmb";
            Rigidbody instantiatedProjectilea;
		
		instantiatedProjectilea = Instantiate(projectilea, transform.position, transform.rotation)as Rigidbody;
		
		// TransformDirection of the zero vector is zero, so the spawned body starts at rest.
		instantiatedProjectilea.velocity =  transform.TransformDirection(new Vector3(0, 0, 0));
       }if (uikais.cepz ==2)
        {SharedTargetName="fll5mb";
            Rigidbody instantiatedProjectileb;
		
		instantiatedProjectileb = Instantiate(projectileb, transform.position, transform.rotation)
			as Rigidbody;
		
		instantiatedProjectileb.velocity =  transform.TransformDirection(new Vector3(0, 0, 0));
       }if (uikais.cepz ==3)
        {SharedTargetName="lbjlmb";
            Rigidbody instantiatedProjectilec;
		
		instantiatedProjectilec = Instantiate(projectilec, transform.position, transform.rotation)
			as Rigidbody;
		
		instantiatedProjectilec.velocity =  transform.TransformDirection(new Vector3(0, 0, 0));
       }if (uikais.cepz ==4)
        {SharedTargetName="bmwmb";
            Rigidbody instantiatedProjectiled;
		
		instantiatedProjectiled = Instantiate(projectiled, transform.position, transform.rotation)
			as Rigidbody;
		
		instantiatedProjectiled.velocity =  transform.TransformDirection(new Vector3(0, 0, 0));
       }
    }
	
	void Update () 
    {
	}
}
