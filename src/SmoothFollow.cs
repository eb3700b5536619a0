/*
 * A chase camera: each LateUpdate eases its yaw and height toward the target's, then places itself
 * distance units behind the target and looks at it. Start takes the target's name from
 * ProjectileLauncher.SharedTargetName. CameraSwitcher rewrites distance, height and damping every
 * frame, and CameraSwitcher.CameraMode chooses the field of view.
 */
using UnityEngine;
[System.Serializable]

public class SmoothFollow : MonoBehaviour
{
    //声明目标对象
    public Transform target;  
	//摄像机距目标对象的水平距离
    public float distance = 10.0f;   
	//摄像机的竖直高度
    public float height = 5.0f;       
	//阻尼系数
	//竖直方向上摄像机高度变化的阻尼系数
    public float heightDamping = 2.0f;  
	//水平转动时的速度
    public float rotationDamping = 3.0f;  
    public string mubiao = "blldmb";
    private GameObject MainCameraa;
    //LateUpdate方法在Update方法执行结束之后执行，在下一帧相应的
    //相机已经移动了，而物体还在原来相机看到的位置
    void Start()
    {
          mubiao = ProjectileLauncher.SharedTargetName;
       MainCameraa = GameObject.Find ("Cameraa");//查找物体Cameraa
       // Find returns null when no active object has this name, and reading transform would then
       // throw, so the target must exist when Start runs.
       target = GameObject.Find (mubiao).transform;
    }
    void LateUpdate()
    {
        if(CameraSwitcher.CameraMode==3)
        {camera.fieldOfView = 88;}
        else 
        {camera.fieldOfView = 60;}




        //targe不存在直接返回
        if (!target)
            return;
        //求出小车的水平转角角度和竖直的位置位移
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
        //求出当前相机的水平角度和垂直角度
        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;
        //计算出相机旋转的欧拉角度的y值，将y轴角度由当前的currentRotationAngle逐渐转变到wantedRotationAngle
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        // Damping times deltaTime is the Lerp fraction: with heightDamping 2 at 50 fps, the camera
        // closes 4% of the height gap each frame. Lerp clamps the fraction at 1.
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
        transform.position = target.position;  //相机先移到小车的位置
        //currentRotation表示旋转的角度，Vector3.Forward为z方向向量，两者相乘表示在水平方向转动一定角度，在世界坐标系下与小车距离保持distance为固定距离
        transform.position -= currentRotation * Vector3.forward * distance;
        //再设置相机的竖直方向位置
        Vector3 cameraPosition = transform.position;
        cameraPosition.y = currentHeight; transform.position = cameraPosition;
        transform.LookAt(target); //摄像机观察小车
	}
}
