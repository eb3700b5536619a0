/*
 * Picks one of three camera presets from number keys and applies it each frame to the SmoothFollow
 * component on the object named Cameraa. Start looks up the Cameraa, Camerah and housj objects,
 * applies the mode 2 preset and turns the other two objects off. Update reads the keys, sets the
 * static CameraMode and rewrites the follow distance, height and damping to match, turning Camerah
 * and housj on only in mode 3. SmoothFollow also reads CameraMode to pick its field of view.
 */
using UnityEngine;
[System.Serializable]


public class CameraSwitcher : MonoBehaviour 
{

    /// <summary>
    /// Static, so it is shared by every instance and read directly by SmoothFollow.LateUpdate.
    /// </summary>
    [System.NonSerialized]
    public static int CameraMode = 2;
    public GameObject MainCameraa;
    private GameObject MainCamerah;
    private GameObject hsj;
    private SmoothFollow gengs;
    public GameObject obj;

	// Use this for initialization
	void Start ()
    {
        MainCameraa = GameObject.Find("Cameraa");
        MainCamerah = GameObject.Find("Camerah");
        hsj = GameObject.Find("housj");

        obj = GameObject.Find("Cameraa");
        var follow = (SmoothFollow)obj.GetComponent("SmoothFollow");
        MainCameraa.active=true ;
        follow.distance = 18.0f;    //摄像机距目标对象的水平距离
        follow.height = 10.0f;       //摄像机的竖直高度
        follow.heightDamping = 2.0f;  //竖直方向上摄像机高度变化的阻尼系数
        follow.rotationDamping = 3.0f;  //水平转动时的速度
        MainCamerah.active=false ;
        hsj.active = false;
	}
	
	void Update () 
    {
        obj = GameObject.Find("Cameraa");
        var follow = (SmoothFollow)obj.GetComponent("SmoothFollow");
        // Keys map to modes out of numeric order: key 1 gives mode 2, key 2 gives mode 1 and key 3
        // gives mode 3. If several keys are held, the last check wins.
        if (Input.GetKey("1"))
        {
            CameraMode = 2;
        }
        if (Input.GetKey("2"))
        {
            CameraMode = 1;
        }
        if (Input.GetKey("3"))
        {
            CameraMode = 3;
        }
        if(CameraMode==2)
        {
            follow.distance = 18.0f;    //摄像机距目标对象的水平距离
            follow.height = 10.0f;       //摄像机的竖直高度
            follow.heightDamping = 2.0f;  //竖直方向上摄像机高度变化的阻尼系数
            follow.rotationDamping = 3.0f;  //水平转动时的速度
            MainCamerah.active = false;
            hsj.active = false;
        }
        if(CameraMode==1)
        {
            follow.distance = 10.0f;    //摄像机距目标对象的水平距离
            follow.height = 20.0f;       //摄像机的竖直高度
            follow.heightDamping = 2.0f;  //竖直方向上摄像机高度变化的阻尼系数
            follow.rotationDamping = 3.0f;  //水平转动时的速度
            MainCamerah.active = false;
            hsj.active = false;
        }
        if(CameraMode == 3)
        {
            // Damping 100 makes the Lerp fraction 100 × deltaTime, which is above 1 at any normal
            // frame rate. Lerp clamps it, so the camera snaps to its wanted angle and height every
            // frame.
            follow.distance = 0.2f;    //摄像机距目标对象的水平距离
            follow.height = 0;       //摄像机的竖直高度
            follow.heightDamping = 100.0f;  //竖直方向上摄像机高度变化的阻尼系数
            follow.rotationDamping = 100.0f;  //水平转动时的速度
            MainCamerah.active = true;
            hsj.active = true;

        }

   

	}
}
