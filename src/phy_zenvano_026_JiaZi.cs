/*
 * Handles a movable object's contact with other colliders in the scene and, for each physics step
 * the contact lasts, acts on the other collider's name. Depending on that name it snaps itself
 * onto the collider, locks onto it, or moves transforms held by phy_zenvano_026.instance to fixed
 * or derived positions. Most choices depend on showObj's name ("TYqiTong" or "TYqiTong(Clone)")
 * and on isLock of this object, jiaZiZheng or jiaZiFu. Locking stores the target in lockTra and
 * turns off its BoxCollider, and Update turns it back on once isLock is false again. Many branches
 * that find a lock missing call ResetDotLock instead.
 */
using UnityEngine;

public class phy_zenvano_026_JiaZi : MonoBehaviour {

  /// <summary>
  /// Set true only by the DTJZFT branch and set false in Start. Other branches read it, on this
  /// object and on the instance's jiaZiZheng and jiaZiFu, as the condition for acting.
  /// </summary>
  public bool isLock;
  /// <summary>
  /// Non-null means a target's BoxCollider was turned off by locking and has not been turned back
  /// on yet.
  /// </summary>
  public Transform lockTra;

  void Start () {
    isLock = false;
  }

  /// <summary>
  /// While isLock stays true this does nothing. The frame it is false with a target stored, the
  /// collider's state is set and lockTra is cleared, so the reset runs only once per lock.
  /// </summary>
  void Update () {
    if (lockTra != null) {
      if (isLock == false) {
        // Copies this behaviour's own enabled flag, so the target's collider comes back on only if
        // this component is enabled at that moment.
        lockTra.GetComponent<BoxCollider>().enabled = enabled;
        lockTra = null;
      }
    }
  }

  /// <summary>
  /// Runs on every physics step of the overlap, so the setters below repeat each step. Their values
  /// are absolute or derived, so repeating them gives the same result. Only the first branch whose
  /// name matches runs.
  /// </summary>
  public void OnTriggerStay(Collider other) {
    // With any nonzero mouse state, it moves this object to layer 0, clears ShowLine.UseObj and
    // skips all name handling.
    if (Lab3D.mouseState != 0) {
      transform.gameObject.layer = 0;
      ShowLine.UseObj = null;
      return;
    }
    if (other.name == "DTJZD") {
      phy_zenvano_026.instance.zhengCp004.localPosition = new Vector3(-215, -15, 230);
      phy_zenvano_026.instance.fuCp004.localPosition = new Vector3(-260, -20, 230);
      // Placed relative to diCp005's current local position. For example, diCp005 at (0,0,0) puts
      // diCp004 at (-25,20,10).
      phy_zenvano_026.instance.diCp004.localPosition = phy_zenvano_026.instance.diCp005.localPosition + new Vector3(-25, 20, 10);
      return;
    }
    if (other.name == "DTZT") {
      // Snaps 0.03 units above the target's world position without locking. The next step snaps it
      // again while the overlap lasts.
      transform.position = other.transform.position + new Vector3(0, 0.03f, 0);
    }
    else if (other.name == "DTJZFT") {
      // For any other showObj name this branch does nothing.
      if (phy_zenvano_026.instance.showObj.name == "TYqiTong" || phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
        // A plain TYqiTong needs this object itself locked, and a clone needs jiaZiZheng locked.
        // Otherwise ResetDotLock runs and no snap happens.
        if (phy_zenvano_026.instance.showObj.name == "TYqiTong" && GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
          phy_zenvano_026.instance.ResetDotLock ();
          return;
        }
        if (phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)" && phy_zenvano_026.instance.jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
          phy_zenvano_026.instance.ResetDotLock ();
          return;
        }

        transform.position = other.transform.position + new Vector3(0, 0.03f, 0);
        isLock = true;
        // The stored target is what Update later restores. Its collider stays off until isLock
        // returns to false.
        lockTra = other.transform;
        lockTra.GetComponent<BoxCollider>().enabled = false;
      }
    }
    else if (other.name == "DTZTLZ") {
      if (phy_zenvano_026.instance.showObj.name == "TYqiTong" || phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
        // The lock required here is the reverse of the DTJZFT pairing: jiaZiFu for a clone,
        // jiaZiZheng for the plain name.
        if (phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)" && phy_zenvano_026.instance.jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
          phy_zenvano_026.instance.ResetDotLock ();
          return;
        }
        if (phy_zenvano_026.instance.showObj.name == "TYqiTong" && phy_zenvano_026.instance.jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
          phy_zenvano_026.instance.ResetDotLock ();
          return;
        }

        phy_zenvano_026.instance.zhengCp005.localPosition = new Vector3(-145, -5, -30);
        return;
      }

    }
    else if (other.name == "DTJZF") {
      // A locked jiaZiFu overrides the showObj check. Neither TYqiTong name with jiaZiFu unlocked
      // ends in ResetDotLock.
      if (phy_zenvano_026.instance.jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock) {
        phy_zenvano_026.instance.zhengCp006.localPosition = new Vector3(-270, 170, 25);
        return;
      }
      if (phy_zenvano_026.instance.showObj.name == "TYqiTong") {
        phy_zenvano_026.instance.zhengCp003.localPosition = new Vector3(-160, -20, -30);
        phy_zenvano_026.instance.fuCp003.localPosition = new Vector3(-250, -15, -45);
        return;
      }
      if (phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
        phy_zenvano_026.instance.fuCp004.localPosition = new Vector3(-260, -20, 230);
        phy_zenvano_026.instance.zhengCp005.localPosition = new Vector3(-145, -5, -30);
        return;
      }
      phy_zenvano_026.instance.ResetDotLock ();
    }
    else if (other.name == "DTJZZ") {
      // Mirrors the DTJZF branch, with jiaZiZheng's lock taking precedence.
      if (phy_zenvano_026.instance.jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock) {
        phy_zenvano_026.instance.fuCp005.localPosition = new Vector3(-730, -20, 230);
        phy_zenvano_026.instance.zhengCp006.localPosition = new Vector3(-700, -20, -20);
        return;
      }
      if (phy_zenvano_026.instance.showObj.name == "TYqiTong") {
        phy_zenvano_026.instance.fuCp005.localPosition = new Vector3(-165, 10, -70);
        phy_zenvano_026.instance.fuCp006.localPosition = new Vector3(-320, 140, 35);

        return;
      }
      if (phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
        phy_zenvano_026.instance.fuCp006.localPosition = new Vector3(-770, -20, -20);
        phy_zenvano_026.instance.fuCp004.localPosition = new Vector3(-260, -20, 230);
        return;
      }
      phy_zenvano_026.instance.ResetDotLock ();
    }
    else if (other.name == "DTPP") {
      if (phy_zenvano_026.instance.showObj.name == "TYqiTong") {
        // For the plain name this object must be locked. Each unlocked partner then adds its own
        // moves, so both blocks below can apply in one step.
        if (GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
          phy_zenvano_026.instance.ResetDotLock ();
          return;
        }
        if (phy_zenvano_026.instance.jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
          phy_zenvano_026.instance.fuCp004.localPosition = new Vector3(-260, -20, 230);
          phy_zenvano_026.instance.zhengCp003.localPosition = new Vector3(-160, -20, -30);
        }

        if (phy_zenvano_026.instance.jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
          phy_zenvano_026.instance.zhengCp005.localPosition = new Vector3(-145, -5, -30);
        }
      }
      else if (phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
        if (!phy_zenvano_026.instance.jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock) {
          // The world position is written to cp008 first, so the cp007 line reads the updated
          // local position. Swapping the two lines would place cp007 from the old one.
          phy_zenvano_026.instance.zhengCp008.position = transform.position;
          phy_zenvano_026.instance.zhengCp007.localPosition = phy_zenvano_026.instance.zhengCp008.localPosition + new Vector3(-20, 20, 0);
        }
        if (!phy_zenvano_026.instance.jiaZiFu.GetComponent<phy_zenvano_026_JiaZi>().isLock) {
          phy_zenvano_026.instance.fuCp008.position = transform.position;
          phy_zenvano_026.instance.fuCp007.localPosition = phy_zenvano_026.instance.fuCp008.localPosition + new Vector3(50, 30, 0);
        }
      }
      else {
        Vector3 velocity = transform.position;

        // For any other showObj name, an unlocked object calls ResetDotLock and stops here.
        if (phy_zenvano_026.instance.showObj.name != "TYqiTong(Clone)") {
          if (GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
            phy_zenvano_026.instance.ResetDotLock ();
            return;
          }
        }

        if (velocity.x >= 0) {
          if (phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
            if (phy_zenvano_026.instance.jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
              phy_zenvano_026.instance.fuCp007.localPosition = phy_zenvano_026.instance.fuCp008.localPosition + new Vector3(10, 40, 5);
            }
            else {
              phy_zenvano_026.instance.zhengCp007.localPosition = phy_zenvano_026.instance.zhengCp008.localPosition + new Vector3(10, 40, 5);
            }
          }
        }
        else {
          if (phy_zenvano_026.instance.showObj.name == "TYqiTong") {
            phy_zenvano_026.instance.zhengCp003.localPosition = new Vector3(-160, -20, -30);
            phy_zenvano_026.instance.zhengCp007.localPosition = phy_zenvano_026.instance.zhengCp008.localPosition + new Vector3(50, 30, 0);
          }
        }

      }
    }
    else if (other.name == "DTDLSL") {
      if (phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
        // A clone first moves fuCp008 onto this object. Otherwise zhengCp007 is placed from
        // zhengCp008's current local position plus (-20,20,0).
        phy_zenvano_026.instance.fuCp008.position = transform.position;
        phy_zenvano_026.instance.fuCp004.localPosition = new Vector3(-260, -20, 230);
        phy_zenvano_026.instance.zhengCp005.localPosition = new Vector3(-145, -5, -30);
      }
      else {
        phy_zenvano_026.instance.zhengCp007.localPosition = phy_zenvano_026.instance.zhengCp008.localPosition + new Vector3(-20, 20, 0);
        phy_zenvano_026.instance.zhengCp005.localPosition = new Vector3(-145, -5, -30);
        phy_zenvano_026.instance.fuCp004.localPosition = new Vector3(-260, -20, 230);
      }
    }
    else if (other.name == "DTDLJL") {
      // Uses the sign of the world x coordinate. x of exactly 0 counts as the non-negative side.
      float velocity = transform.position.x;
      if (velocity >= 0) {
        phy_zenvano_026.instance.fuCp007.localPosition = phy_zenvano_026.instance.fuCp008.localPosition + new Vector3(-20, 20, 0);
        if (phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
          phy_zenvano_026.instance.fuCp005.localPosition = new Vector3(-165, 10, -70);
        }
      }
      else {
        phy_zenvano_026.instance.fuCp003.localPosition = new Vector3(-250, -15, -45);
      }
      // These two are set whichever side x is on.
      phy_zenvano_026.instance.zhengCp003.localPosition = new Vector3(-160, -20, -30);
      phy_zenvano_026.instance.zhengCp005.localPosition = new Vector3(-145, -5, -30);
    }
    else if (other.name == "DTDLFHQ") {
      // No lock or showObj check applies here. fuCp008 is set first, so with a local position of
      // (100,0,0) fuCp007 ends at (110,40,5).
      phy_zenvano_026.instance.fuCp008.position = transform.position;
      phy_zenvano_026.instance.fuCp005.localPosition = new Vector3(-165, 10, -70);
      phy_zenvano_026.instance.fuCp006.localPosition = new Vector3(-320, 140, 35);
      phy_zenvano_026.instance.fuCp007.localPosition = phy_zenvano_026.instance.fuCp008.localPosition + new Vector3(10, 40, 5);

    }
    else if (other.name == "DTDJZZYMC") {
      // Outside the clone case this object must be locked. A plain TYqiTong passes this guard but
      // changes nothing further in this branch.
      if (phy_zenvano_026.instance.showObj.name != "TYqiTong(Clone)") {
        if (GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
          phy_zenvano_026.instance.ResetDotLock ();
          return;
        }
      }

      if (phy_zenvano_026.instance.showObj.name == "TYqiTong" || phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
        if (phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
          if (phy_zenvano_026.instance.jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
            // jiaZiZheng's lock picks whether fuCp007 or zhengCp007 follows this object's world
            // position.
            phy_zenvano_026.instance.fuCp007.position = transform.position;
          }
          else {
            phy_zenvano_026.instance.zhengCp007.position = transform.position;
          }
        }
      }
    }
    else if (other.name == "DTDJFYMC") {
      if (phy_zenvano_026.instance.showObj.name != "TYqiTong(Clone)") {
        if (GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
          phy_zenvano_026.instance.ResetDotLock ();
          return;
        }
      }

      if (phy_zenvano_026.instance.showObj.name == "TYqiTong" || phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
        if (phy_zenvano_026.instance.showObj.name == "TYqiTong(Clone)") {
          // Same selection as DTDJZZYMC, but it offsets from cp008 rather than copying this
          // object's position.
          if (phy_zenvano_026.instance.jiaZiZheng.GetComponent<phy_zenvano_026_JiaZi>().isLock == false) {
            phy_zenvano_026.instance.fuCp007.localPosition = phy_zenvano_026.instance.fuCp008.localPosition + new Vector3(-20, 20, 0);
            phy_zenvano_026.instance.fuCp006.localPosition = new Vector3(-320, 140, 35);
          }
          else {
            phy_zenvano_026.instance.zhengCp007.localPosition = phy_zenvano_026.instance.zhengCp008.localPosition + new Vector3(-20, 20, 0);
          }
        }
        if (phy_zenvano_026.instance.showObj.name == "TYqiTong") {
          phy_zenvano_026.instance.zhengCp003.localPosition = new Vector3(-160, -20, -30);
        }
      }
    }
    else if (other.name == "DTMDC") {
      // Needs at least one child, and the DTMDCZ branch needs two, since GetChild throws for an
      // index out of range. Both rotations are absolute, so they do not accumulate.
      transform.GetChild(0).localRotation = Quaternion.Euler(0, 10, 0);
    }
    else if (other.name == "DTMDCZ") {
      transform.GetChild(1).localRotation = Quaternion.Euler(0, -10, 0);
    }
    else if (other.name == "DTVRBG") {
      // Sets a fixed world rotation, replacing whatever rotation the object had.
      transform.rotation = Quaternion.Euler(90, -90, 0);
    }
    else if (other.name == "DTJZCT") {
      // Assigning Slider.value through the property also fires the sliders' onValueChanged
      // listeners when the value changes.
      phy_zenvano_026.instance.speedSlider.value = 0;
      phy_zenvano_026.instance.vrspeedSlider.value = 0;
    }
}

}
