/*
 * Drives a heating step of a shared phy_zenvano_069 scene from trigger objects that are told apart
 * by their own name. Heating happens when Zhen stays inside a trigger for one second while FlarePS
 * plays and Zhen sits at y ≥ 0.11: AddHot turns on, Index becomes 2 and HotTime becomes 15.
 * Leaving that trigger starts a countdown in Update that cools Zhen again. While Zhen is heated,
 * touching other named triggers swaps which scene objects are active and spends one Index charge.
 * All state lives on the shared component, so every instance sees the same heat.
 */
using System.Collections;
using UnityEngine;

public class ZhenTriggerCtrl : MonoBehaviour {
    public phy_zenvano_069 _phy_zenvano_069;
    //判断讲解是否开启
    private bool IsShowInfo = false;
    private GameObject Zhen;
    private string ThisName;
    /// <summary>
    /// Set when Zhen leaves a trigger right after heating; Update then counts the shared HotTime
    /// down until it reaches zero.
    /// </summary>
    private bool IsHotTime = false;

    private void Start() {
        Zhen = GameObject.Find("Zhen");
        ThisName = name;
        _phy_zenvano_069 = GameObject.Find("phy_zenvano_069").GetComponent<phy_zenvano_069>();
    }

    private void Update() {
        // Reaching zero clears the heat and the Index charges, so the next touch prompts for
        // reheating. HotTime is clamped to 0, so it no longer equals 15.
        if (IsHotTime) {
            _phy_zenvano_069.HotTime -= Time.deltaTime;
            if (_phy_zenvano_069.HotTime <= 0) {
                _phy_zenvano_069.AddHot = false;
                _phy_zenvano_069.HotTime = 0;
                IsHotTime = false;
                _phy_zenvano_069.Index = 0;
            }
        }
    }

    //碰撞触发事件
    public void OnTriggerEnter(Collider other) {
        // This only starts the wait; ShowInfo checks one second later whether Zhen is still
        // inside.
        if (other.name == Zhen.name && _phy_zenvano_069.FlarePS.isPlaying) {
            if (Zhen.transform.position.y >= 0.11f) {
                StartCoroutine(ShowInfo());
            }
        }

        // Water cools Zhen at once. Since Water is neither Zhen nor Selcet, the method then
        // returns at the name check below.
        if (other.name == "Water") {
            _phy_zenvano_069.AddHot = false;
            _phy_zenvano_069.Index = 0;
        }

        // Only Zhen and the object named Selcet go further, and Selcet skips the heat checks that
        // follow.
        if (other.name != "Zhen" && other.name != ("Selcet")) {
            return;
        }

        if (other.name == "Zhen") {
            if (!_phy_zenvano_069.IsHaveAddHot) {
                phy_zenvano_069.TiShiJiaRe();
                return;
            }

            // Index counts the effects left per heating. Heating sets it to 2 and each effect
            // below subtracts 1: touching uptiaozhan leaves 1, then downtiaozhan leaves 0, after
            // which this branch prompts for reheating.
            if (!_phy_zenvano_069.AddHot || _phy_zenvano_069.Index == 0) {
                phy_zenvano_069.TiShiZaiCiJiaRe();
                return;
            }
        }

        if (!_phy_zenvano_069.IsChangeXianHuan) {
            if (ThisName == "downtiaozhan") {
                _phy_zenvano_069.WanZhengYeMianL.SetActive(false);
                _phy_zenvano_069.WanZhengYeMianR.SetActive(false);
                _phy_zenvano_069.SongChiXian.SetActive(false);
                _phy_zenvano_069.XiaBanHuXian.SetActive(true);
                _phy_zenvano_069.XiaBanHuYeMian.SetActive(true);
                if (!_phy_zenvano_069.BuZhouThree) {
                    phy_zenvano_069.BuZhouSan();
                    _phy_zenvano_069.BuZhouThree = true;
                }

                _phy_zenvano_069.WanZhengYeMianShangED = true;
                // Step four fires once both halves are done. downtiaozhan sets the Shang flag and
                // uptiaozhan sets the Xia flag, and each checks the other's flag.
                if (_phy_zenvano_069.WanZhengYeMianXiaED && !_phy_zenvano_069.BuZhouFour) {
                    phy_zenvano_069.BuZhouSi();
                    _phy_zenvano_069.BuZhouFour = true;
                }

                _phy_zenvano_069.Index--;
            }

            if (ThisName == "uptiaozhan") {
                _phy_zenvano_069.WanZhengYeMianL.SetActive(false);
                _phy_zenvano_069.WanZhengYeMianR.SetActive(false);
                _phy_zenvano_069.SongChiXian.SetActive(false);
                _phy_zenvano_069.ShangBanHuXian.SetActive(true);
                _phy_zenvano_069.ShangBanHuYeMian.SetActive(true);
                if (!_phy_zenvano_069.BuZhouThree) {
                    phy_zenvano_069.BuZhouSan();
                    _phy_zenvano_069.BuZhouThree = true;
                }

                _phy_zenvano_069.WanZhengYeMianXiaED = true;
                if (_phy_zenvano_069.WanZhengYeMianShangED && !_phy_zenvano_069.BuZhouFour) {
                    phy_zenvano_069.BuZhouSi();
                    _phy_zenvano_069.BuZhouFour = true;
                }

                _phy_zenvano_069.Index--;
            }

            if (ThisName == "DownGameButton" || ThisName == "LeftGameButton") {
                _phy_zenvano_069.ShangBanHuXian.SetActive(false);
                _phy_zenvano_069.ShangBanHuYeMian.SetActive(false);
                _phy_zenvano_069.XiaBanHuXian.SetActive(false);
                _phy_zenvano_069.XiaBanHuYeMian.SetActive(false);
                _phy_zenvano_069.XiaChuiXian.SetActive(true);
                _phy_zenvano_069.AddHot = false;
            }
        }

        // The remaining branches need one of the two wire-loop objects to be active; with neither
        // active they are skipped.
        if (!_phy_zenvano_069.SongChiXianHuan.activeSelf && !_phy_zenvano_069.ZhangJinXianHuan.activeSelf) {
            return;
        }

        if (ThisName == "UpGameButton") {
            _phy_zenvano_069.SongChiXianHuanYeMian.SetActive(false);
            _phy_zenvano_069.TuoYuanKongYeMian.SetActive(false);
            _phy_zenvano_069.SongChiXianHuan.SetActive(false);
            _phy_zenvano_069.DaiKongYeMian.SetActive(true);
            _phy_zenvano_069.ZhangJinXianHuan.SetActive(true);
            _phy_zenvano_069.Index--;
            // Moves the x of ZhenTC.max to 0.004 past ZhangJinXianHuan, keeping y and setting z to
            // 0; Refresh is then called on ZhenTC.
            _phy_zenvano_069.ZhenTC.max = new Vector3(_phy_zenvano_069.ZhangJinXianHuan.transform.position.x + 0.004f,
                _phy_zenvano_069.ZhenTC.max.y, 0);
            _phy_zenvano_069.ZhenTC.Refresh();
        }

        if (ThisName == "BanHuArrow" || ThisName == "fireTrigger") {
            _phy_zenvano_069.DaiKongYeMian.SetActive(false);
            _phy_zenvano_069.ZhangJinXianHuan.SetActive(false);
            _phy_zenvano_069.SongChiXian.SetActive(false);
            _phy_zenvano_069.SongChiXianHuanYeMian.SetActive(false);
            _phy_zenvano_069.TuoYuanKongYeMian.SetActive(false);
            _phy_zenvano_069.SongChiXianHuan.SetActive(true);
            _phy_zenvano_069.SongChiXianHuan.transform.localEulerAngles = new Vector3(0, 270, 345);
            _phy_zenvano_069.Index--;
            // When this spends the last charge, heat is turned off as well.
            if (_phy_zenvano_069.Index == 0) {
                _phy_zenvano_069.AddHot = false;
            }
        }
    }

    /// <summary>
    /// Tracks whether Zhen is still inside, so ShowInfo can tell after its delay.
    /// </summary>
    public void OnTriggerStay(Collider other) {
        if (other.name == Zhen.name) {
            IsShowInfo = true;
        }
    }

    public void OnTriggerExit(Collider other) {
        if (other.name == Zhen.name) {
            IsShowInfo = false;

            // HotTime is exactly 15 only after ShowInfo set it and before any countdown has run,
            // so a later exit does not restart the timer.
            if (_phy_zenvano_069.HotTime == 15f) {
                IsHotTime = true;
            }
        }
    }

    /// <summary>
    /// Heating completes only if Zhen stayed in the trigger for the whole second. If it left,
    /// OnTriggerExit cleared IsShowInfo and nothing changes.
    /// </summary>
    IEnumerator ShowInfo() {
        yield return new WaitForSeconds(1);
        if (IsShowInfo) {
            phy_zenvano_069.TiShiJiaReWanCheng();
            _phy_zenvano_069.AddHot = true;
            _phy_zenvano_069.IsHaveAddHot = true;
            _phy_zenvano_069.Index = 2;
            _phy_zenvano_069.HotTime = 15f;
        }
    }
}
