/*
 * Handles the stopped state of a cart run, the drag ranges of recorded tape points, a label toggle
 * and the cart's mass. CarEndMove(true) shows the setup objects again, destroys the point objects
 * and resets springs or weights depending on MethordIsChange and SpringNum, then puts PaperTape
 * back on Car. CarEndMove(false) hides them and lays PaperTape flat at y = 0, draggable along x.
 * RefreshPointMinAndMax works on PointList, which CarEndMove(true) empties. ForTheCarMessChange
 * sets the rigidbody mass from TheCarMass plus the weights in the car and, outside MethordIsChange
 * mode, rebuilds a table of final speeds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_zenvano_021 : MonoBehaviour {

    /// <summary>
    /// A true boo shows the setup objects and resets the run; false hides them and frees the tape.
    /// TheCarMove is set to false in both cases.
    /// </summary>
    private void CarEndMove(bool boo) {
        GuiDao.SetActive(boo);
        CurvySplineBlackLine.SetActive(boo);
        chaZuo.SetActive(boo);
        if (boo) {
            StartCoroutine("");
        }
        CS.SetActive(boo);

        TheCarMove = false;

        // Every ListGouMa object's active state follows boo.
        for (int i = 0; i < Instance021.instance.ListGouMa.Count; i++) {
            Instance021.instance.ListGouMa[i].SetActive(boo);
        }

        if (boo) {
            // Each point object is destroyed before the list is cleared, so no destroyed
            // references stay in it. Until new points are added, RefreshPointMinAndMax returns at
            // once.
            for (int i = 0; i < PointList.Count; i++) {
                Destroy(PointList[i]);
            }
            PointList.Clear();
            for (int i = 0; i < ClickPointList.Count; i++) {
                Destroy(ClickPointList[i]);
            }
            ClickPointList.Clear();

            // In MethordIsChange mode the ListCiTieKuai objects come back and the data panel and
            // its buttons are cleared.
            if (MethordIsChange) {
                for (int i = 0; i < ListCiTieKuai.Count; i++) {
                    ListCiTieKuai[i].SetActive(boo);
                }
                Instance021.instance._DataCtrl021.panelSetting.OnButtonClearClick();
                Instance021.instance._DataCtrl021.ClearBtn();
                Instance021.instance.ShowBothPointObjActive(!boo);
            } else {
                // With SpringNum at 0, every spring is reset. Otherwise each index is checked
                // separately. ListSpringMoveObj needs at least as many entries as ListSpring,
                // because the loop runs to ListSpring.Count.
                if (SpringNum == 0) {
                    for (int i = 0; i < Instance021.instance.ListSpring.Count; i++) {
                        Instance021.instance.ListSpring[i].GetComponent<SpringMoveObjCtrl>().ResetSpring();
                    }
                } else {
                    for (int i = 0; i < Instance021.instance.ListSpring.Count; i++) {
                        if (Instance021.instance.ListSpringMoveObj[i].GetComponent<SpringMoveObjCtrl>().IsSpringInTheCar) {
                            Instance021.instance.ListSpringMoveObj[i].GetComponent<MeshRenderer>().enabled = false;
                        } else {
                            Instance021.instance.ListSpringMoveObj[i].GetComponent<MeshRenderer>().enabled = true;
                        }
                        if (Instance021.instance.ListSpring[i].GetComponent<SpringMoveCtrl>().IsSpringInTheCar) {
                            Instance021.instance.ListSpring[i].SetActive(true);
                            Instance021.instance.ListSpring[i].GetComponent<SpringMoveCtrl>().RefershSpring();
                        } else {
                            Instance021.instance.ListSpring[i].SetActive(false);
                        }
                    }
                }
                StartCoroutine("");
                Instance021.instance.ShowBothPointObjActive(!boo);
                Instance021.instance._DataCtrl021.TableOneClear();
            }

            // Zeroing the velocity lets the next run start from rest.
            CarRigid.velocity = Vector3.zero;

            carMoveTime = 0;

            // With Car as parent, the local position and angles below are measured from the car.
            PaperTape.transform.parent = Car.transform;
            PaperTape.transform.localPosition = new Vector3(0.385511f, -.0075f, -0.0065f);//设置纸带位置
            PaperTape.transform.localEulerAngles = new Vector3(270, 180, 0);

            if (MethordIsChange) {
                // The y value is (-0.125 - LineUpCP000.x * CS_LineUp.scale.x) /
                // CS_LineDown.scale.y. For example, x 0.1, up scale 0.5 and down scale 2 give
                // (-0.125 - 0.05) / 2 = -0.0875.
                LineDownCP001.transform.localPosition = new Vector3(0, (-0.125f - LineUpCP000.transform.localPosition.x * CS_LineUp.transform.localScale.x) / CS_LineDown.transform.localScale.y, 0);

                CS_LineDown.SetActive(true);
                CS_LineMid.SetActive(true);
                CS_LineUp.SetActive(true);
                GoMa_20.SetActive(true);

                StartCoroutine("");
            }
        } else {
            for (int i = 0; i < ListCiTieKuai.Count; i++) {
                ListCiTieKuai[i].SetActive(boo);
            }

            // Once detached, the tape keeps its x and z but is dropped to y = 0 and turned flat.
            PaperTape.transform.parent = null;
            PaperTape.transform.localEulerAngles = new Vector3(0, 180, 0);
            PaperTape.GetComponent<BoxCollider>().enabled = true;
            PaperTape.transform.position = new Vector3(PaperTape.transform.position.x, 0, PaperTape.transform.position.z);
            PaperTape.tag = "TCContoler";
            // The tape's drag limits are set to x from -3 to 3 before Refresh is called.
            PaperTape.GetComponent<TCControler>().min = new Vector3(-3f, 0, 0);
            PaperTape.GetComponent<TCControler>().max = new Vector3(3, 0, 0);
            PaperTape.GetComponent<TCControler>().Refresh();

            Lab3D.UpdatePlayerAndPlayerControl();
        }
    }

    /// <summary>
    /// Gives each point an x window [Min, Max]. The window is ±0.02 around the point, but the side
    /// facing a neighbour closer than 0.04 shrinks to halfway. For points at x 0, 0.03 and 0.1,
    /// point 1 gets Min 0.015 and Max 0.05.
    /// </summary>
    public void RefreshPointMinAndMax() {
        if (PointList.Count == 0) {
            return;
        }
        PointIndexCtrl021 firstCtrl = PointList[0].transform.GetComponent<PointIndexCtrl021>();
        firstCtrl.Min = PointList[0].transform.position.x - .02f;
        if (PointList.Count != 1) {
            // The first point's Max is always halfway to the second point, with no 0.02 cap.
            // Points at 0 and 0.1 give a Max of 0.05.
            firstCtrl.Max = PointList[0].transform.position.x + 0.5f * (PointList[1].transform.position.x - PointList[0].transform.position.x);
        } else {
            firstCtrl.Max = PointList[0].transform.position.x + .02f;
        }
        for (int i = 1; i < PointList.Count; i++) {
            PointIndexCtrl021 PointIndexCtrl021 = PointList[i].transform.GetComponent<PointIndexCtrl021>();
            Vector3 thisPoint = PointList[i].transform.position;
            // Points after index 10 get the same ±0.02 range, capped at halfway to a close neighbour.
            if (i > 10) {
                PointIndexCtrl021.Min = thisPoint.x - Mathf.Min(.02f, 0.5f * (thisPoint.x - PointList[i - 1].transform.position.x));
                // The last point always gets +0.02 on its right side.
                PointIndexCtrl021.Max = thisPoint.x + (i == PointList.Count - 1 ? .02f : Mathf.Min(.02f, 0.5f * (PointList[i + 1].transform.position.x - thisPoint.x)));
            } else {
                Vector3 LastPoint = PointList[i - 1].transform.position;
                if (thisPoint.x - LastPoint.x >= .04) {
                    PointIndexCtrl021.Min = thisPoint.x - .02f;
                } else {
                    PointIndexCtrl021.Min = thisPoint.x - 0.5f * (thisPoint.x - LastPoint.x);
                }
                if (i == PointList.Count - 1) {
                    PointIndexCtrl021.Max = thisPoint.x + .02f;
                } else {
                    Vector3 NextPoint = PointList[i + 1].transform.position;
                    if (NextPoint.x - thisPoint.x >= .04) {
                        PointIndexCtrl021.Max = thisPoint.x + .02f;
                    } else {
                        PointIndexCtrl021.Max = thisPoint.x + 0.5f * (NextPoint.x - thisPoint.x);
                    }
                }
            }
        }
    }


    /// <summary>
    /// In MethordIsChange mode this toggles the child named "GameObject" on every ClickPointList
    /// entry and returns. Otherwise it flips ShowText and swaps the objects t and tt. Both button
    /// texts read ButtonHind while the text is shown and ButtonBaseShow while it is hidden.
    /// </summary>
    public void ShowBtn() {

        if (MethordIsChange) {
            if (ShowText) {
                for (int i = 0; i < ClickPointList.Count; i++) {
                    ClickPointList[i].transform.Find("GameObject").gameObject.SetActive(false);
                }
                ShowText = false;

                ShowBtnText.text = Lab3D.languagesDic[Instance021.instance.ButtonBaseShow];
                ShowBtnTextVR.text = Lab3D.languagesDic[Instance021.instance.ButtonBaseShow];
            } else {
                for (int i = 0; i < ClickPointList.Count; i++) {
                    ClickPointList[i].transform.Find("GameObject").gameObject.SetActive(true);
                }
                ShowText = true;

                ShowBtnText.text = Lab3D.languagesDic[Instance021.instance.ButtonHind];
                ShowBtnTextVR.text = Lab3D.languagesDic[Instance021.instance.ButtonHind];
            }
            return;
        }

        ShowText = !ShowText;

        // If neither t nor tt is active, only ShowText and the labels change.
        if (Instance021.instance.t.activeSelf || Instance021.instance.tt.activeSelf) {
            Instance021.instance.t.SetActive(!ShowText);
            Instance021.instance.tt.SetActive(ShowText);
        }

        if (ShowText) {
            ShowBtnText.text = Lab3D.languagesDic[Instance021.instance.ButtonHind];
            ShowBtnTextVR.text = Lab3D.languagesDic[Instance021.instance.ButtonHind];
        } else {
            ShowBtnText.text = Lab3D.languagesDic[Instance021.instance.ButtonBaseShow];
            ShowBtnTextVR.text = Lab3D.languagesDic[Instance021.instance.ButtonBaseShow];
        }
    }
    #region 计算小车的质量



    /// <summary>
    /// The int Range excludes 11, so a is between 0 and 10 and the base mass is 0.20 to 0.30 in
    /// steps of 0.01. For example, a = 7 gives 0.27.
    /// </summary>
    void RandomCarMass() {
        int a;
        a = Random.Range(0, 11);
        TheCarMass = .2f + 0.01f * a;
        ForTheCarMessChange();
    }

    public void ForTheCarMessChange() {
        int i;
        AddCarMass = 0;
        // Each ListGouMa object marked GouMaInTheCar adds 0.05.
        for (i = 0; i < Instance021.instance.ListGouMa.Count; i++) {
            if (Instance021.instance.ListGouMa[i].GetComponent<GouMaMoveCtrl021>().GouMaInTheCar) {
                AddCarMass += 0.05f;
            }
        }

        CarRigid.mass = TheCarMass + AddCarMass;

        // For example, 0.27 + 0.10 shows as "370g".
        TheCarMassText.text = ((TheCarMass + AddCarMass) * 1000).ToString("F0") + "g";
        MidTextTheCarMass.text = Lab3D.languagesDic[Instance021.instance.TheCarMassText] + TheCarMassText.text;

        // In MethordIsChange mode the speed table is left as it was.
        if (MethordIsChange) {
            return;
        }
        // The table is rebuilt from the fixed values on every call, so the scaling below never
        // builds up across calls.
        ListTheCarLastSpeed.Clear();
        ListTheCarLastSpeed.Add(0.505f);
        ListTheCarLastSpeed.Add(0.714f);
        ListTheCarLastSpeed.Add(0.875f);
        ListTheCarLastSpeed.Add(1.01f);
        ListTheCarLastSpeed.Add(1.129f);
        for (i = 0; i < ListTheCarLastSpeed.Count; i++) {
            // The factor is sqrt(1.1 - m/2000). With m = 0.37 it is about 1.0487, so 0.505 becomes
            // about 0.5296.
            ListTheCarLastSpeed[i] = ListTheCarLastSpeed[i] * Mathf.Sqrt(1.1f - (TheCarMass + AddCarMass) / 2000f);
        }
    }
    #endregion
}
