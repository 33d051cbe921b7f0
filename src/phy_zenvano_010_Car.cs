/*
 * Simulates a car pulled across a track by a spring hook. Each physics step reads the hook's drop
 * as a pull force and compares it with static friction, which is mass (0.3 plus 0.05 per weight)
 * times g times the scene's friction factor; the car starts once force reaches 1.2 times friction.
 * While moving, force follows m·a + friction, where a is averaged from recent acceleration samples
 * of the drag speed. An average-velocity mode instead drives spring and car at one fixed speed.
 * Arrows and a text readout mirror the force, and the TC proxies receive the final positions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class phy_zenvano_010_Car : MonoBehaviour {    
    /// <summary>
    /// Assigned in Start, so other scripts can only read it after this component's Start has run.
    /// </summary>
    public static phy_zenvano_010_Car instance;

    public Rigidbody carRigid;    //小车的刚体

    public Rigidbody tanhuangRigid;    //弹簧的刚体

    public float force;    //汽车的牵引力

    public float friction;    //最大静摩擦力

    public float carToTanHuangOffset;    //此变量值是实时记录小车和弹簧之间的距离      

    public float staticFrictionSpeed;    //小车的静摩擦速度

    public float aSpeed;    //取的有限的3次a值的平均值

    public float aSpeedDiv; //算a时的除数 
    
    public float mouseSpeed, oldMouseSpeed;    //鼠标速度与上次的鼠标速度，用于算a

    public float autoSpeedTan;    //弹簧匀速运动的速度

    public float dirSpeed;    //箭头转的速度

    public float speedZeroTime;    //弹簧和车子停下的时间

    public float VRmouseSpeedX;    //ＶＲ里鼠标速度的重新计算公式里的辅助参数；

    public float VRaSpeedX;    //ＶＲ里算出加速度ａ的ｘ的数据

    public float mouseSpeedDiv;     //VR里搜鼠标速度的分母
    
    public float carASpeedDiv;

    public float test;     //测试用的

    public Transform tanHuang, gouZi;

    public Transform jiantouUp;

    public Transform jiantouDown;    

    public Transform jiantouf;    //随车子移动的F

    public Transform jiantouF;    //箭头上面的F
    
    public Transform dir;
    
    public Transform max;
    
    public Transform slowTiShi;
    
    public bool isMove;
    
    public bool isAverageVelocity;
    
    public bool isFirstMove;
    
    public TextMesh fritiontext;    

    float m;
    
    float g;

    Vector3 oldTanHuangPos, gouZiStartLocalPosition, carToGouOffset, resetTanHuangPos, resetCarPos;

    Vector3 oldMousePos;
    
    Vector3 oldDirPos;

    /// <summary>
    /// Ring of three acceleration samples; a value of -1 marks an empty slot.
    /// </summary>
    float[] oldMouseASpeeds;

    int oldMouseASpeedsI;
    
    public TCControler tanHuangTC, carTC;

	// Use this for initialization
	void Start () {
        carRigid = GetComponent<Rigidbody>();        

        gouZi = tanHuang.GetChild(0);

        tanhuangRigid = tanHuang.GetComponent<Rigidbody>();

        staticFrictionSpeed = 0.05f;

        g = 9.81f;

        gouZiStartLocalPosition = gouZi.localPosition;

        carToGouOffset = gouZi.position - transform.position;

        speedZeroTime = 0;
        
        resetTanHuangPos = tanHuang.position;
        
        resetCarPos = transform.position;

        dirSpeed = 1;
        
        isFirstMove = false;
        
        instance = this;
        
        oldDirPos = Vector3.zero;

        aSpeed = 0;

        aSpeedDiv = 10;
        
        mouseSpeed = 0;

        mouseSpeedDiv = 1;
        
        autoSpeedTan = 0.04f;

        oldMouseSpeed = 0;
        
        oldMouseASpeedsI = 0;

        oldMouseASpeeds = new float[3];

        // Marks every slot empty so the first averages use only real samples.
        for (int i = 0; i < oldMouseASpeeds.Length; i++) {
            oldMouseASpeeds[i] = -1;
        }

        VRmouseSpeedX = 50;
        VRaSpeedX = 100;

        test = 75;
	}
	
    void FixedUpdate() {
        // While this flag is set the whole step is skipped, so arrows, readout and positions all
        // freeze.
        if (phy_zenvano_010.instance.isSelectLookMove) {
            return;
        }

        // Example: with 2 weights, m = 0.3 + 0.1 = 0.4.
        m = 0.3f + 0.05f * phy_zenvano_010_GouMa.gouMaNum;

        if (phy_zenvano_010.instance.isShowF) {
            jiantouDown.gameObject.SetActive(true);
            jiantouUp.gameObject.SetActive(true);
            // Each step moves 20% of the way toward 0.5 + 0.125 per weight, so with 2 weights the
            // target length is 0.75.
            jiantouDown.localScale = new Vector3(jiantouDown.localScale.x, jiantouDown.localScale.y, Mathf.Lerp(jiantouDown.localScale.z, 0.5f + 0.125f * phy_zenvano_010_GouMa.gouMaNum, 0.2f)); 
            jiantouUp.localScale = new Vector3(jiantouUp.localScale.x, jiantouUp.localScale.y, Mathf.Lerp(jiantouUp.localScale.z, 0.5f + 0.125f * phy_zenvano_010_GouMa.gouMaNum, 0.2f));
        }

        // While the car itself is being dragged, the spring is snapped 0.0515 ahead of it and the
        // force arrows are hidden.
        if (gameObject.layer == 8 && Lab3D.mouseState == 1) {
            jiantouf.gameObject.SetActive(false);
            jiantouF.gameObject.SetActive(false);
            tanHuang.position = new Vector3(transform.position.x + 0.0515f, 0.032f, 0f);
        }

        // With no drag (state 0 or 3) and outside average-velocity mode, layers, spring and hook
        // return to their rest pose and motion stops.
        if ((Lab3D.mouseState == 0 || Lab3D.mouseState == 3) && !isAverageVelocity) {
            tanHuang.gameObject.layer = 0;
            gameObject.layer = 0;
            tanHuang.position = new Vector3(transform.position.x + 0.0515f, 0.032f, 0f);
            gouZi.localPosition = gouZiStartLocalPosition;
            isMove = false;
        }
        else {
            // Keeps the car between about 0.0515 and 0.1087 behind the spring; e.g. spring at 0.3
            // and car at 0.15 gives offset 0.15, so the car jumps to 0.1913.
            carToTanHuangOffset = tanHuang.position.x - transform.position.x;

            if (carToTanHuangOffset > 0.1088f) {
                transform.position = new Vector3(tanHuang.position.x - 0.1087f, 0.039f, 0f);
            } else if (carToTanHuangOffset < 0.0514f) {
                transform.position = new Vector3(tanHuang.position.x - 0.0515f, 0.039f, 0f);
            }

            Vector3 gouZiLocalPos = gouZi.localPosition;
            if (gouZiLocalPos.y < -0.0112f) {
                gouZi.localPosition = new Vector3(gouZi.localPosition.x, -0.0112f, gouZi.localPosition.z);
            }

            if (isMove) {
                // The hook's x falls back by 0.0114 per unit of force, so a larger force shows a
                // longer stretch.
                gouZi.position = new Vector3(tanHuang.position.x - (0.0515f + 0.0114f * force) + 0.1029f, 0.03f, -0.0001f);
            }
            else {
                gouZi.position = transform.position + carToGouOffset;
            }
        }

        if (!isMove) {
            // Maps hook height to force: y = 0.1028 gives 0, and each 0.0228 drop adds 1; at the
            // -0.0112 limit force is 0.114 / 0.0228 = 5.
            force = (0.1028f - gouZi.localPosition.y) / 0.0228f;
        }

        // Example: m = 0.4 and factor 0.5 give 0.4 × 9.81 × 0.5 = 1.962.
        friction = m * g * phy_zenvano_010.instance.frictionNum;

        fritiontext.text = string.Format("F:{0:f2}", force);

        if (force > 0) {
            jiantouf.gameObject.SetActive(true);
            jiantouF.gameObject.SetActive(true);
            // Arrow length targets 0.3 per unit of force and moves halfway there each step.
            jiantouf.localScale = new Vector3(Mathf.Lerp(jiantouf.localScale.x, 0.3f * force, 0.5f), jiantouf.localScale.y, jiantouf.localScale.z);
            jiantouF.localScale = new Vector3(Mathf.Lerp(jiantouF.localScale.x, 0.3f * force, 0.5f), jiantouF.localScale.y, jiantouF.localScale.z);
        }

        if ((Lab3D.mouseState == 0 || force <= 0.0001f) && !isAverageVelocity) {
            jiantouf.gameObject.SetActive(false);
            jiantouF.gameObject.SetActive(false);
        }

        if (!phy_zenvano_010.instance.isShowF) {
            jiantouDown.gameObject.SetActive(false);
            jiantouUp.gameObject.SetActive(false);
            jiantouf.gameObject.SetActive(false);
            jiantouF.gameObject.SetActive(false);
        }

        // This mode returns early, so the drag logic and the TC position copy below do not run
        // while it is on.
        if (isAverageVelocity) {
            if (tanHuang.tag == "") {
                tanHuang.tag = "";
                gameObject.tag = "";
                Lab3D.UpdatePlayerAndPlayerControl();
            }

            // The spring moves at a constant speed, so the hook stretches until the start
            // threshold is met.
            tanhuangRigid.velocity = Vector3.right * autoSpeedTan;

            // After starting, force is pinned to friction, meaning the pull only balances friction
            // at constant speed; the car sits behind the spring by an amount proportional to
            // friction.
            if (force >= 1.2f * friction && !isMove) {
                isMove = true;
                isFirstMove = true;
                carRigid.useGravity = false;
                max.gameObject.SetActive(true);
                // The max marker is lowered by 0.02736 per unit of friction.
                max.localPosition = new Vector3(0, 0.1724f - 0.027360002f * friction, 0.002f);
                transform.position = new Vector3(tanHuang.position.x - (0.0515f + 0.0114f * friction), 0.039f, 0);
                carRigid.velocity = Vector3.right * autoSpeedTan;
            }
            else if (isMove) {
                isFirstMove = false;
                carRigid.velocity = Vector3.right * autoSpeedTan;
                max.localPosition = new Vector3(0, 0.1724f - 0.027360002f * friction, 0.002f);
                transform.position = new Vector3(tanHuang.position.x - (0.0515f + 0.0114f * friction), 0.039f, 0);
                force = friction;
            }
            return;
        }

        // Leaving the range -0.4049 to 0.35, or ending the drag, stops both bodies and resets the
        // mouse and speed baselines so the next drag starts without a jump.
        if (Lab3D.mouseState == 0 || tanHuang.position.x > 0.35f || tanHuang.position.x < -0.4049f || Lab3D.mouseState == 3) {
            isMove = false;
            carRigid.velocity = Vector3.zero;
            tanhuangRigid.velocity = Vector3.zero;
            oldMousePos = Input.mousePosition;
            oldDirPos = dir.position;
            oldMouseSpeed = 0;
            dir.position = tanHuang.position;
            max.gameObject.SetActive(false);
            dir.gameObject.layer = 0;

            if (Lab3D.mouseState == 0) {
                tanHuang.position = new Vector3(transform.position.x + 0.0515f, 0.032f, 0f);
            }
            else if (tanHuang.position.x > 0.35f) {
                tanHuang.position = new Vector3(0.349f, 0.032f, 0f);
            }
            else if (tanHuang.position.x < -0.4049f) {
                tanHuang.position = resetTanHuangPos;
                transform.position = resetCarPos;
            }
        }

        // With this flag set, speed comes from the spring's own x motion divided by VRmouseSpeedX
        // (50); otherwise from screen mouse travel.
        if (CameraMain_S.IsChange) {
            if (Lab3D.mouseState == 1 && tanHuang.gameObject.layer == 8) {
                mouseSpeed = (tanHuang.position.x - oldTanHuangPos.x) / Time.fixedDeltaTime / VRmouseSpeedX;
                // Sample = change in speed per step divided by aSpeedDiv; e.g. speed 0.2 to 0.3
                // with a 0.02 s step gives 0.1 / 0.02 / 10 = 0.5.
                oldMouseASpeeds[oldMouseASpeedsI] = (mouseSpeed - oldMouseSpeed) / Time.fixedDeltaTime / aSpeedDiv;
                oldMouseASpeedsI++;
                oldMouseASpeedsI %= oldMouseASpeeds.Length;

                aSpeed = 0;
                int count = 0;
                for (int i = 0; i < oldMouseASpeeds.Length; i++) {
                    // Only samples of 0 or more enter the average, so slowing down never lowers it
                    // here.
                    if (oldMouseASpeeds[i] >= 0) {
                        aSpeed += oldMouseASpeeds[i];
                        count++;
                    }
                }
                // With no usable samples aSpeed stays 0.
                if (count != 0) {
                    aSpeed /= count;
                }

                if (mouseSpeed != 0) {
                    speedZeroTime = 0;
                }
                else {
                    speedZeroTime += Time.fixedDeltaTime;
                }

                // Any backward spring motion zeros speed and acceleration and ends the car's
                // movement.
                if (tanHuang.position.x - oldTanHuangPos.x < 0) {
                    mouseSpeed = 0;
                    aSpeed = 0;
                    isMove = false;
                }

                oldTanHuangPos = tanHuang.position;
                oldMouseSpeed = mouseSpeed;
            }
        }
        else if (Lab3D.mouseState == 1 && tanHuang.gameObject.layer == 8) {
            // Uses the length of the pixel movement per second divided by 1000, so drag direction
            // is ignored.
            mouseSpeed = (Input.mousePosition - oldMousePos).magnitude / Time.fixedDeltaTime / 1000;
            oldMouseASpeeds[oldMouseASpeedsI] = (mouseSpeed - oldMouseSpeed) / Time.fixedDeltaTime / aSpeedDiv;
            oldMouseASpeedsI++;
            oldMouseASpeedsI %= oldMouseASpeeds.Length;

            aSpeed = 0;
            int count = 0;
            for (int i = 0; i < oldMouseASpeeds.Length; i++) {
                // This filter keeps any sample above -1, including negative ones between -1 and 0.
                if (oldMouseASpeeds[i] > -1) {
                    aSpeed += oldMouseASpeeds[i];
                    count++;
                }
            }
            if (count != 0) {
                aSpeed /= count;
            }

            if (mouseSpeed != 0) {
                speedZeroTime = 0;
            }
            else {
                speedZeroTime += Time.fixedDeltaTime;
            }

            if (tanHuang.position.x - oldTanHuangPos.x < 0) {
                mouseSpeed = 0;
                aSpeed = 0;
                isMove = false;
            }

            oldMousePos = Input.mousePosition;
            oldMouseSpeed = mouseSpeed;
            oldTanHuangPos = tanHuang.position;
        }

        // Same start rule as the average-velocity mode: force must reach 1.2 times friction.
        if (force >= 1.2f * friction && !isMove) {
            isMove = true;
            max.gameObject.SetActive(true);
            max.localPosition = new Vector3(0, 0.1724f - 0.027360002f * friction, 0.002f);
        }
        else if (isMove) {
            // Example: m 0.4, a 0.5 and friction 1.962 give 2.162; a value above 1.15 × friction
            // (2.256) triggers the slow-down hint.
            force = m * aSpeed + friction;

            if (force > friction * 1.15f) {
                phy_zenvano_010.TiShiHuanManLa();
            }

            // The spring takes the drag speed, and the car trails it by a gap that grows with
            // force.
            tanhuangRigid.velocity = Vector3.right * mouseSpeed;
            transform.position = new Vector3(tanHuang.position.x - (0.0515f + 0.0114f * force), 0.039f, 0f);

            // After 0.5 s with zero speed the car stops, the spring returns to the car and the
            // sample ring is emptied.
            if (speedZeroTime >= 0.5f) {
                isMove = false;
                carRigid.velocity = Vector3.zero;
                tanhuangRigid.velocity = Vector3.zero;
                tanHuang.position = new Vector3(transform.position.x + 0.0515f, 0.032f, 0f);
                for (int i = 0; i < oldMouseASpeeds.Length; i++) {
                    oldMouseASpeeds[i] = -1f;
                }
                oldMouseASpeedsI = 0;
            }
        }

        // Copied last so the TC proxies get this step's final, clamped positions.
        tanHuangTC.localPosition = tanHuang.localPosition;
        carTC.localPosition = transform.localPosition;
    }
    
    /// <summary>
    /// Hides the slow-down hint three seconds after the coroutine starts.
    /// </summary>
    IEnumerator SlowTiShiClose() {
        yield return new WaitForSeconds(3f);
        slowTiShi.gameObject.SetActive(false);
    }
}
