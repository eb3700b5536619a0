/*
 * Moves one car each frame with its own kinematics: it turns the target transform's yaw, then
 * steps x and z by speed along that heading. Race state lives in the static kais, which every car
 * shares. Laps, the danqil meter and player or AI steering run only while kais is 1, and values 2
 * and 3 hold every car at zero speed. The player car (IsPlayer 1) reads keys and publishes its
 * speed, position and heading to statics, while other cars accelerate by themselves and steer
 * toward TargetYaw, which TurnZone triggers set. Movement, coasting drag and upright recovery run
 * every frame whatever kais is.
 */
using UnityEngine;
[System.Serializable]


public class CarController : MonoBehaviour
{

    /// <summary>
    /// This is the transform that gets rotated and moved. The published player pose comes from this
    /// script's own transform instead.
    /// </summary>
    public Transform target;
    public int IsPlayer;
    
    /// <summary>
    /// Shared race state: 1 runs the race logic, 2 and 3 freeze every car, and any other value runs
    /// only movement, drag and upright recovery. Every car's Start resets it to 0.
    /// </summary>
    [System.NonSerialized]
    public static int kais;
    public float TurnSpeedFactor = 1f;
    /// <summary>
    /// Speed added per accelerating frame. Zone triggers overwrite it: PushZone sets its
    /// PushAmount, while DeathZone and pzting set 0.
    /// </summary>
    public float jiasd = 0.001f;
    public float nandu = 1f;
    public int TargetYaw;
    public int youmeng;
    public float speed;
    /// <summary>
    /// ptmaxspeed caps normal acceleration; the higher maxspeed applies only while danqifang is 1.
    /// </summary>
    public float ptmaxspeed = 0.15f;
    public float maxspeed = 0.2f;
    public float danqil;
    public int danqitt;
    public int danqifang;
    public int IsInZone;
    public float HeadingRad, HeadingDeg;
    public int aifx;
    public int TurnTicks;
    public int ttdeng, ReserveTicks;

    /// <summary>
    /// These are key names passed to Input.GetKey. duix is also the prefix for animation clip names
    /// and scene object names, so it must match what the scene contains.
    /// </summary>
    public string qian = "w", BackKey = "s", LeftKey = "a", RightKey = "d", ForwardAltKey = "up", houf = "down", LeftAltKey = "left", RightAltKey = "right", shej = "f", duix = "a";

    public AudioClip shacsy;
    public AudioClip TurnClip;
    public AudioClip huanhsy;


    

    public int BoostThreshold;
    /// <summary>
    /// LapProgress is laps times checkpoint count plus the current checkpoint; for example,
    /// lucshuliang 10, quans 1 and LapCheckpoint 4 give 14.
    /// </summary>
    public float LapCheckpoint, LapProgress;
  
    public int lucshuliang;
    public int quans;
    public int lutt = 1;
    public string mingc = "3";

    /// <summary>
    /// Written only by the player car and read by mbpdwin for its finish test.
    /// </summary>
    [System.NonSerialized]
    public static float ShownSpeed;
    [System.NonSerialized]
    public static float LastX, LastZ, cejdy;

	void Start () 
	{
        
        // Because each car's Start runs this, every car zeroes the shared race state and published
        // pose.
        speed = 0;
        kais = 0;

        ShownSpeed = 0;
        LastX = 0;
        LastZ = 0;
        cejdy = 0;

    }
	
	void Update () 
	{
        //标定圈数
        if (kais == 1)
        {
          // lutt latches so that each lap counts once. Reaching checkpoint lucshuliang with lutt 0
          // adds a lap and sets lutt to 1, and only checkpoint 8 clears it again. Since lutt
          // starts at 1, checkpoint 8 must be reached before the first lap can count.
          if (LapCheckpoint == lucshuliang && lutt == 0)
            { 
              quans++;
              lutt = lutt + 1;
                     }
          if (LapCheckpoint == 8 && lutt > 0)
            { 
                lutt = 0;
                }

           LapProgress = quans * lucshuliang + LapCheckpoint;


            // danqitt counts frames and adds 1 to the meter once it passes 20, so the meter gains
            // 1 every 21 frames and takes 3780 frames to go from 0 to 180.
            if (danqil < 180 && danqifang ==0)
            {
                danqitt++;
                if (danqitt > 20)
                {
                    danqil = danqil + 1;
                    danqitt = 0;
                }
            }
            if (danqil > 180)
                danqil = 180;
            // While active, the meter drains 0.7 per frame and danqifang clears once it drops
            // below 1. In normal mode, speed above ptmaxspeed bleeds off 0.002 per frame.
            if (danqil < 1)
                danqifang = 0;
            if (danqifang == 0 && speed > ptmaxspeed)
                speed = speed - 0.002f;
            if (danqifang == 1) 
                danqil = danqil -0.7f;

            if (IsPlayer == 1)
            {
                ShownSpeed = speed;
                #region 车操作按键
                // TurnTicks counts held frames. The first three play the zuoz-suffixed clip, and
                // from the fourth frame on the zuo clip plays and the side light turns on.
                if (Input.GetKey(LeftKey) || Input.GetKey(LeftAltKey))
                {
                    TurnTicks++;
                    if (TurnTicks < 4)
                        animation.Play(duix + "zuoz");
                    else
                    {
                        animation.Play(duix + "zuo");
                        GameObject.Find(duix + "zuod").light.intensity = 1;
                    }
                     
                
                    float leftYaw = target.transform.localEulerAngles.y; //获取空间物体y轴角度
                    // The turn rate scales with speed: at speed 0.15 and factor 1, yaw changes by
                    // 1.5 degrees per frame. At zero speed the car cannot turn, and negative speed
                    // reverses the turn direction.
                    leftYaw = leftYaw - (speed * 5 * 2 * TurnSpeedFactor); //y轴角度减小 
                    Vector3 leftAngles = target.transform.localEulerAngles; leftAngles.y = leftYaw; target.transform.localEulerAngles = leftAngles;
                    
               }
                if (Input.GetKey(RightKey) || Input.GetKey(RightAltKey))
                {
                    TurnTicks++;
                    if (TurnTicks < 4)
                        animation.Play(duix + "youz");
                    else
                    {
                        animation.Play(duix + "you");
                        GameObject.Find(duix + "youd").light.intensity = 1;
                    }

                    float rightYaw = target.transform.localEulerAngles.y;
                    rightYaw = rightYaw + speed * 5 * 2 * TurnSpeedFactor;
                    Vector3 rightAngles = target.transform.localEulerAngles; rightAngles.y = rightYaw; target.transform.localEulerAngles = rightAngles;
                    
                }
                if (Input.GetKey(qian) || Input.GetKey(ForwardAltKey))
                {
                    youmeng = 1;
                    // Speed is added only while it is below the cap for the current mode, so it
                    // can pass the cap by at most one jiasd step.
                    if (danqifang == 0)
                    {
                        if (speed < ptmaxspeed)
                            speed = speed + jiasd;
                    }
                    else
                    if (speed < maxspeed)
                        speed = speed + jiasd;
                }
                if (Input.GetKey(BackKey) || Input.GetKey(houf))
                {
                    youmeng = -1;
                    // The test runs before the subtraction, so reverse speed bottoms out just past
                    // -0.28, at about -0.286.
                    if (speed > -0.28f)
                    speed = speed - 0.006f;
                }
                if (Input.GetKeyDown(BackKey)|| Input.GetKeyDown(houf))
                {
                    GameObject.Find(duix + "scda").light.intensity = 1;
                    GameObject.Find(duix + "scdb").light.intensity = 1;
                    // The shacsy clip plays once per press, and only when the brake is pressed
                    // above speed 0.62.
                    if (speed > 0.62f)
                    {
                        GetComponent<AudioSource>().clip = shacsy;
                        GetComponent<AudioSource>().Play();
                    }
                }
                if (speed > 0.5f)
                    if (Input.GetKeyDown(LeftKey) || Input.GetKeyDown(RightKey) || Input.GetKeyDown(LeftAltKey) || Input.GetKeyDown(RightAltKey))
                    {
                        GetComponent<AudioSource>().clip = TurnClip;
                        GetComponent<AudioSource>().Play();
                       
                    }
                if (Input.GetKeyUp(LeftKey) || Input.GetKeyUp(LeftAltKey)) { TurnTicks = 0; animation.Play(duix + "zuoh"); GameObject.Find(duix + "zuod").light.intensity = 0;
                    
                    GetComponent<AudioSource>().clip = TurnClip;
                    GetComponent<AudioSource>().Stop();
                    
                    
                }
                if (Input.GetKeyUp(RightKey) || Input.GetKeyUp(RightAltKey)) { TurnTicks = 0; animation.Play(duix + "youh"); GameObject.Find(duix + "youd").light.intensity = 0;
                    
                    GetComponent<AudioSource>().clip = TurnClip;
                    GetComponent<AudioSource>().Stop();
                }
                
                if (Input.GetKeyUp(BackKey)|| Input.GetKeyUp(houf)) 
                    {
                    GameObject.Find(duix + "scda").light.intensity = 0;
                    GameObject.Find(duix + "scdb").light.intensity = 0;
                }

                // Releasing any drive key sets youmeng to 0, which enables the coasting drag
                // applied further down.
                if (Input.GetKeyUp(qian) || Input.GetKeyUp(BackKey) || Input.GetKeyUp(ForwardAltKey) || Input.GetKeyUp(houf))
                    youmeng = 0;
                // Activation requires more than 3 in the meter.
                if (Input.GetKeyDown(shej) && danqil > 3)
                    danqifang = 1;
#endregion

              //记录车的位置和朝向
                 cejdy = transform.localEulerAngles.y;

                 // This car's own transform, not target, supplies the pose that mbpdwin compares
                 // with its marker.
                 LastX = transform.position.x;
                 LastZ = transform.position.z;
            } 
            else//AI操作
            {

                #region 车操作按键
                 // AI cars accelerate at twice jiasd, up to ptmaxspeed scaled by nandu; for
                 // example, nandu 1.2 with the default cap gives 0.18.
                 if (danqifang == 0)
                {
                    if (speed < ptmaxspeed * nandu)
                    speed = speed + 2 * jiasd;
                }
                 else
                     if (speed < maxspeed)
                         speed = speed + jiasd;
                // Whenever the meter is below 2, a new integer threshold from 60 to 179 is drawn.
                // The AI activates once the meter passes that threshold.
                if (danqil < 2)
                    BoostThreshold = Random.Range(60, 180);
                if (danqil > BoostThreshold)
                    danqifang = 1;

                // Turns the shorter way round. Below a 180-degree gap it turns straight toward
                // TargetYaw; otherwise it turns the other way, across 0/360. Example: heading 350
                // and target 10 give a gap of 340, so aifx becomes 1 and yaw climbs through 360.
                // Inside 5 degrees aifx keeps its last value, and inside 1 degree it is cleared.
                if (Mathf.Abs(HeadingDeg - TargetYaw) > 5)
                    if (Mathf.Abs(HeadingDeg - TargetYaw) < 180)
                        if (HeadingDeg < TargetYaw)
                            aifx = 1;
                        else aifx = -1;
                    else
                        if (HeadingDeg < TargetYaw)
                            aifx = -1;
                        else aifx = 1;

                if (Mathf.Abs(HeadingDeg - TargetYaw) <= 1)
                {
                    aifx = 0; TurnTicks = 0; 
             
                }

                // AI cars turn 2 degrees per frame whatever their speed.
                if (aifx > 0)
                {
                    
                     float aiRightYaw = target.transform.localEulerAngles.y; 
                     aiRightYaw = aiRightYaw + 2 * aifx; 
                     Vector3 aiRightAngles = target.transform.localEulerAngles; aiRightAngles.y = aiRightYaw; target.transform.localEulerAngles = aiRightAngles;
                }
                if (aifx < 0)
                {
                    float aiLeftYaw = target.transform.localEulerAngles.y;
                    aiLeftYaw = aiLeftYaw + 2 * aifx; Vector3 aiLeftAngles = target.transform.localEulerAngles; aiLeftAngles.y = aiLeftYaw; target.transform.localEulerAngles = aiLeftAngles;
                }
#endregion 


              
            }

            // The third lap sets kais to 2, which stops every car on the next frame.
            if (quans == 3)
            {
                youmeng = 0;TurnTicks = 0; kais = 2;}
        }
        // These checks run before the movement step, so zeroing speed here keeps the car still
        // this frame.
        if (kais == 2)
        {
            youmeng = 0;  TurnTicks = 0;speed = 0; 
        }
  
               if (kais == 3 )
               {
                   youmeng = 0;TurnTicks = 0;speed = 0; 
                    }


        #region 速度方向计算
           // Yaw is rounded to whole degrees; 359.6 rounds to 360, which is then folded back to 0.
           HeadingDeg = Mathf.RoundToInt(target.transform.localEulerAngles.y);
           if (HeadingDeg >= 360)
               HeadingDeg=HeadingDeg - 360;
        // Converts Unity yaw into a math angle measured from +x. Yaw 0 gives 90 degrees, so the
        // car moves along +z; yaw 90 gives 0, so it moves along +x.
        HeadingRad = (90 - target.transform.localEulerAngles.y) / 180 * Mathf.PI;
        float newX = target.transform.position.x + speed * Mathf.Cos(HeadingRad);
        Vector3 movedX = target.transform.position; movedX.x = newX; target.transform.position = movedX;
        float newZ = target.transform.position.z + speed * Mathf.Sin(HeadingRad);
        Vector3 movedZ = target.transform.position; movedZ.z = newZ; target.transform.position = movedZ;
        // Coasting drag pulls speed toward zero by 0.0008 per frame while no drive key is held.
        if (youmeng == 0 && speed > 0 )
            speed = speed - 0.0008f;
        if (youmeng == 0 && speed < 0)
            speed = speed + 0.0008f;
        #endregion
        #region 翻车处理
        // A car tipped between 80 and 280 degrees on x or z is stopped and counts frames. On the
        // 161st counted frame it is set upright, lifted 4 units and the count restarts. The count
        // is not cleared when the car rights itself, so separate tips add up.
        if (target.transform.localEulerAngles.z > 80 && target.transform.localEulerAngles.z < 280 || target.transform.localEulerAngles.x > 80 && target.transform.localEulerAngles.x < 280)
        {
             speed = 0 ; ttdeng++; }
        if (ttdeng > 160)
        {
            Vector3 uprightZ = target.transform.localEulerAngles; uprightZ.z = 0; target.transform.localEulerAngles = uprightZ;
            Vector3 uprightX = target.transform.localEulerAngles; uprightX.x = 0; target.transform.localEulerAngles = uprightX;
                float liftedY = target.transform.position.y + 4;
                 Vector3 lifted = target.transform.position; lifted.y = liftedY; target.transform.position = lifted; 
              ttdeng = 0; }
        #endregion
    
    }
}
