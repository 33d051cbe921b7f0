/*
 * Drives a falling feather's rigidbody each frame and decides when it comes to rest. Each frame it
 * keeps the feather on a fixed x and a narrow z band. It skips all work while the inversion button
 * is active and holds the feather still until the start button is on. While airborne, its vertical
 * speed is recomputed from the drag slider on phy_zenvano_004. It lands (isOnGround true,
 * velocities zeroed, fixed rotation) by overshooting one of two marker transforms or by touching
 * one of the listed objects. Start must run first, since it caches the rigidbody and sets
 * instance.
 */
using System;
using UnityEngine;

public partial class FeatherCtrl : MonoBehaviour {
  // Declarations the scripts use and no file held.
  Vector3 scale;

  /// <summary>
  /// Assigned in Start, so it stays null until this component's Start has run.
  /// </summary>
  public static FeatherCtrl instance;

  /// <summary>
  /// Vertical velocity computed in each airborne frame and written straight to the rigidbody.
  /// </summary>
  public float featherSpeed;

  //初始速度
  public float v0;

  //重力加速度
  public float g;

  //阻力刻度
  public float airForceNum;
  //阻力系数
  public float dragIndex;

  //速度
  public float speedX;

  //坐标
  public float posX;
  public float posZ;

  private Rigidbody featherRigid;

  /// <summary>
  /// Static, so every FeatherCtrl shares one flag; Start, the marker checks in Update and
  /// OnCollisionEnter all set it to true.
  /// </summary>
  public static bool isOnGround;

  /// <summary>
  /// Either marker may be the higher one; Update tests which is above and snaps the feather to
  /// whichever it passes by more than 0.02.
  /// </summary>
  public Transform n1Top;
  public Transform n1Bottom;

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public FeatherCtrl () { mVjiDBJbRPt2wl7USA.UNrqlvEiaD5r6WCLZt.AJIMOCozol95Q(); }

  // Use this for initialization
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  void Start () {
    featherRigid = GetComponent<Rigidbody>();

    v0 = 0.0f;

    g = 9.8f;

    airForceNum = 0.2f;

    // The world scale captured here is written back to localScale in every non-inverted Update.
    scale = transform.lossyScale;

    isOnGround = true;

    instance = this;
  }
	
  // Update is called once per frame
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  void Update () {
    if (InversionButton.instance.isInversion) {
      return;
    }

    transform.localScale = scale;
    // Pinning x to -0.29 and clamping z to ±0.013 leaves y as the only axis the feather can travel
    // freely.
    posZ = Mathf.Clamp (transform.position.z, -0.013f, 0.013f);
    transform.position = new Vector3 (-0.29f, transform.position.y, posZ);

    // While stopped, velocity and drift are cleared every frame, so a start always begins from
    // rest.
    if (!StartStopButton.instance.isStart) {
      featherRigid.velocity = Vector3.zero;
      featherRigid.angularVelocity = Vector3.zero;
      speedX = 0.0f;
      return;
    }

    if (!isOnGround) {
      featherRigid.angularVelocity = new Vector3 (2.0f, 0.0f, 0.0f);
      // Maps the slider into [0.2, 1]: slider 1 gives 0.2 + 0 = 0.2, slider 0 gives 0.2 + 1 × 0.8
      // = 1.0, so a lower slider means a stronger pull.
      dragIndex = airForceNum + (1f - phy_zenvano_004.instance.airCoeSlider1.value) * (1.0f - airForceNum);
      // The speed is read back from the rigidbody, so each frame builds on the value written the
      // frame before.
      v0 = featherRigid.velocity.y;
      featherSpeed = v0 - g * dragIndex * Time.deltaTime;

      // For slider values above 0.3, upward speed is cut to 0 and a floor is set. Slider 0.95
      // gives 0.285 − 0.7 = −0.415, or −0.3735 after the 0.9 factor. Slider 0.4 gives 1.52 − 4.0 =
      // −2.48. At 0.3 or below, no clamp applies.
      if (phy_zenvano_004.instance.airCoeSlider1.value > 0.9f) {
        featherSpeed = Mathf.Clamp (featherSpeed, phy_zenvano_004.instance.airCoeSlider1.value * 0.3f - 0.7f, 0.0f) * 0.9f;
      } else if (phy_zenvano_004.instance.airCoeSlider1.value > 0.75f) {
        featherSpeed = Mathf.Clamp (featherSpeed, phy_zenvano_004.instance.airCoeSlider1.value * 0.9f - 1.3f, 0.0f) * 0.9f;
      } else if (phy_zenvano_004.instance.airCoeSlider1.value > 0.5f) {
        featherSpeed = Mathf.Clamp (featherSpeed, phy_zenvano_004.instance.airCoeSlider1.value * 1.8f - 2.0f, 0.0f) * 0.9f;
      } else if (phy_zenvano_004.instance.airCoeSlider1.value > 0.3f) {
        featherSpeed = Mathf.Clamp (featherSpeed, phy_zenvano_004.instance.airCoeSlider1.value * 3.8f - 4.0f, 0.0f) * 0.9f;
      }

      // Random walk on x: the drift changes by at most ±0.1·Δt per frame and is reset to 0
      // whenever the feather rests.
      speedX += UnityEngine.Random.Range (-0.1f, 0.1f) * Time.deltaTime;
      featherRigid.velocity = new Vector3 (speedX, featherSpeed, 0.0f);
    } else if (featherRigid.velocity.magnitude != 0) {
      featherRigid.velocity = Vector3.zero;
      featherRigid.angularVelocity = Vector3.zero;
      speedX = 0.0f;
    }

    // Normal orientation, with top above bottom; falling below bottom or rising above top ends the
    // flight at that marker.
    if (n1Top.position.y > n1Bottom.position.y) {
      if (transform.position.y < n1Bottom.position.y - 0.02f) {
        featherRigid.velocity = Vector3.zero;
        featherRigid.angularVelocity = Vector3.zero;
        transform.rotation = Quaternion.Euler (-90f, 0f, 90f);
        transform.position = new Vector3 (transform.position.x, n1Bottom.position.y, transform.position.z);
        isOnGround = true;
        speedX = 0.0f;
        featherRigid.useGravity = true;
      }
      if (transform.position.y > n1Top.position.y + 0.02f) {
        featherRigid.velocity = Vector3.zero;
        featherRigid.angularVelocity = Vector3.zero;
        transform.rotation = Quaternion.Euler (-90f, 0f, 90f);
        transform.position = new Vector3 (transform.position.x, n1Top.position.y, transform.position.z);
        isOnGround = true;
        speedX = 0.0f;
        featherRigid.useGravity = true;
      }
    } else {
      // Reversed orientation, with top below bottom, so the comparisons flip while the snap
      // targets stay the same.
      if (transform.position.y > n1Bottom.position.y + 0.02f) {
        featherRigid.velocity = Vector3.zero;
        featherRigid.angularVelocity = Vector3.zero;
        transform.rotation = Quaternion.Euler (-90f, 0f, 90f);
        transform.position = new Vector3 (transform.position.x, n1Bottom.position.y, transform.position.z);
        isOnGround = true;
        speedX = 0.0f;
        featherRigid.useGravity = true;
      }
      if (transform.position.y < n1Top.position.y - 0.02f) {
        featherRigid.velocity = Vector3.zero;
        featherRigid.angularVelocity = Vector3.zero;
        transform.rotation = Quaternion.Euler (-90f, 0f, 90f);
        transform.position = new Vector3 (transform.position.x, n1Top.position.y, transform.position.z);
        isOnGround = true;
        speedX = 0.0f;
        featherRigid.useGravity = true;
      }
    }
  }

  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public void OnCollisionEnter(Collision collision) {
    // Some names count as landing surfaces only while that object's own static isOnGround flag is
    // true.
    bool hitsLandingObject = collision.gameObject.name == "杯子"
      || collision.gameObject.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230148)
      || (collision.gameObject.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230174) && GlassCtrl.isOnGround)
      || (collision.gameObject.name == "木块" && WoodCtrl.isOnGround)
      || (collision.gameObject.name == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230200) && IronCtrl.isOnGround);

    if (!hitsLandingObject) {
      return;
    }
    // Landing by contact is ignored unless InversionButton allows feather collisions and inversion
    // is not active.
    if (!InversionButton.canFeatherCollision) {
      return;
    }
    if (InversionButton.instance.isInversion) {
      return;
    }

    // Same rest state the marker checks set, except the position is left where the contact
    // happened.
    featherRigid.velocity = Vector3.zero;
    featherRigid.angularVelocity = Vector3.zero;
    isOnGround = true;
    speedX = 0.0f;
    transform.rotation = Quaternion.Euler (-90f, 0f, 90f);
    GetComponent<Rigidbody>().useGravity = true;
  }
}
