/*
 * Drives three display tasks for a moving object: timed flash snapshots, a floating 3D text note,
 * and arrow objects for force, velocity and acceleration. CreatFlash uses labObj.dRunFlashStepTime
 * as the next due time and moves it forward one dFlashStepTime each time it calls
 * CreatFlashKernel. ShowTextNotes places the note relative to the object and fills in placeholders
 * from LabProgram.BLs. ShowVectors creates NewtonVector prefab instances as needed for each entry
 * in labObj.vectorNewtons and keeps the gmeVectors and scripts lists index-aligned. Each arrow is
 * then positioned, sized, aimed and coloured from the matching vector, or hidden when the value is
 * below its minimum.
 */
using System;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour {

    /// <summary>
    /// Fires a flash when simulated time has reached the next due time, then schedules the one
    /// after it. The method is virtual, so a subclass can replace the timing rule.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void CreatFlash() {
        // When flashing is off, the due time is not advanced, so it may lie far behind the clock
        // once flashing is turned back on.
        if (!labObj.isFlashEnable) return;

        // Fires within half a scaled fixed step of the due time, or at any point after it.
        // Example: dFixedDeltaTime 0.02 and dTimeScale 1 give a 0.01 tolerance, so with the due
        // time at 1.00 a call at 0.995 already fires.
        if (Math.Abs(NewtonCommon.dNewtonTimeNow - labObj.dRunFlashStepTime) < NewtonCommon.dFixedDeltaTime * NewtonCommon.dTimeScale / 2
            || NewtonCommon.dNewtonTimeNow > labObj.dRunFlashStepTime) {
            // Only one step is added per call. If the clock is well past the due time, later calls
            // keep firing until it catches up. Example: due 1.0, step 0.1, now 1.35 fires on four
            // calls in a row (due 1.1, 1.2, 1.3, 1.4).
            labObj.dRunFlashStepTime += labObj.dFlashStepTime;
            // The due time is already advanced when the kernel runs, so the kernel sees the next
            // due time, not the current one.
            CreatFlashKernel();
        }
    }

    /// <summary>
    /// Places, styles and fills the 3D text note from labObj.textNoteShow. It is rebuilt from the
    /// stored template on every call, so changed variable values show up straight away.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void ShowTextNotes() {
        // The offset is multiplied by the current scene scale so the note stays the same distance
        // from the object when the scene is rescaled. Example: relatePosition (0, 1, 0) with scale
        // 2 puts the note 2 units above the object.
        float dScaleNow = (float)__NewtonCommon_dScale;
        gme3DText.transform.position = transform.position + new Vector3(labObj.textNoteShow.relatePosition.x * dScaleNow, 
                                            labObj.textNoteShow.relatePosition.y * dScaleNow, 
                                            labObj.textNoteShow.relatePosition.z * dScaleNow);

        // eulerAngles sets world rotation, so the note keeps the angles in deg3 however the object
        // turns.
        gme3DText.transform.eulerAngles = labObj.textNoteShow.deg3;

        // fScale is used on all three axes, so the text is scaled evenly.
        gme3DText.transform.localScale = new Vector3(labObj.textNoteShow.fScale, labObj.textNoteShow.fScale, labObj.textNoteShow.fScale);
        textMesh.color = labObj.textNoteShow.color;
        // The substitutions work on a local copy, so the template in textNoteShow keeps its
        // markers for the next call.
        string strText = labObj.textNoteShow.strText;
		// Each entry in BLs replaces every "##name##" marker with its value. Example: "v=##a##"
		// with a value of "3.5" becomes "v=" followed by 3.5 formatted with strNumberRule. Entries
		// are handled in list order on the already-changed string, so if an inserted value
		// contains a later entry's marker, that marker is replaced too.
		for (int i = 0; i < LabProgram.BLs.Count; i++) {
			if(strText.Contains("##" + LabProgram.BLs[i].name + "##")) {
				// strValue is formatted as a float when it parses in the current culture;
				// otherwise the raw text is shown as it is.
				float fValue;
				string valueText = float.TryParse(LabProgram.BLs[i].strValue, out fValue) ? fValue.ToString(Lab3D.strNumberRule) : LabProgram.BLs[i].strValue;
				strText = strText.Replace("##" + LabProgram.BLs[i].name + "##", valueText);
			}
		}
        textMesh.text = strText;
    }

    /// <summary>
    /// Updates the arrow objects for each entry in labObj.vectorNewtons from this object's current
    /// force, velocity and acceleration fields. Each arrow is created on first use and hidden
    /// whenever its value is below the matching minimum.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void ShowVectors() {
        foreach (LabObjectNewton.VectorNewton newton in labObj.vectorNewtons) {
            // Slot 0 must exist before the switch, because every case reads gmeVectors[0] and
            // scripts[0]. An empty list gets a new prefab instance at the object's position, and
            // its _NewtonVector_S is stored at the same index.
            if (newton.gmeVectors.Count == 0) {
                newton.gmeVectors.Add(GameObject.Instantiate(Resources.Load("Objects/ObjParts/NewtonVector"), gameObject.transform.position, Quaternion.identity) as GameObject);
                
                // The arrow is kept at scene root rather than under this object, so it does not
                // follow the object's transform. Its position is set directly on every call
                // instead.
                newton.gmeVectors[0].transform.SetParent(null);
                
                newton.scripts.Add(newton.gmeVectors[0].GetComponent<_NewtonVector_S>());
            }
            else if (newton.gmeVectors[0] == null) {
                newton.gmeVectors[0] = GameObject.Instantiate(Resources.Load("Objects/ObjParts/NewtonVector"), gameObject.transform.position, Quaternion.identity) as GameObject;

                newton.gmeVectors[0].transform.SetParent(null);

                newton.scripts[0] = newton.gmeVectors[0].GetComponent<_NewtonVector_S>();
            }

            // The string in strType picks which vector is drawn. A type with no matching case
            // leaves the arrow as it is.
            switch (newton.strType) {
                case "HeLi": {
                        // Every single-force case works the same way. The arrow is shown if the
                        // force magnitude is at least dVectorDataFMin, its length is magnitude
                        // times dVectorFScale, and LookAt turns its forward axis toward the force.
                        // Example: magnitude 5 with scale 0.2 gives length 1.
                        if (vctF_HL.magnitude >= NewtonCommon.dVectorDataFMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            newton.scripts[0].SetLength((float)(vctF_HL.magnitude * NewtonCommon.dVectorFScale));
                            // LookAt takes a world point, so the force is added to the object's
                            // position to get a point along the force direction.
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_HL);
                            newton.scripts[0].SetColor(NewtonCommon.colVectorF_HeLi);
                        } else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "ZhongLi": {
                        // Uses the same pattern with vctF_ZL and its own colour.
                        if (vctF_ZL.magnitude >= NewtonCommon.dVectorDataFMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            newton.scripts[0].SetLength((float)(vctF_ZL.magnitude * NewtonCommon.dVectorFScale));
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_ZL);
                            newton.scripts[0].SetColor(NewtonCommon.colVectorF_G);
                        } else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "DianChangLi": {
                        // Uses the same pattern with vctF_DCL.
                        if (vctF_DCL.magnitude >= NewtonCommon.dVectorDataFMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            newton.scripts[0].SetLength((float)(vctF_DCL.magnitude * NewtonCommon.dVectorFScale));
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_DCL);
                            newton.scripts[0].SetColor(NewtonCommon.colVectorF_DianChang);
                        } else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "LuoLunZiLi": {
                        // Uses the same pattern with vctF_LLZ.
                        if (vctF_LLZ.magnitude >= NewtonCommon.dVectorDataFMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            newton.scripts[0].SetLength((float)(vctF_LLZ.magnitude * NewtonCommon.dVectorFScale));
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_LLZ);
                            newton.scripts[0].SetColor(NewtonCommon.colVectorF_LuoLunZi);
                        } else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "QianYinLi": {
                        // Uses the same pattern with vctF_WYYL.
                        if (vctF_WYYL.magnitude >= NewtonCommon.dVectorDataFMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            newton.scripts[0].SetLength((float)(vctF_WYYL.magnitude * NewtonCommon.dVectorFScale));
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_WYYL);
                            newton.scripts[0].SetColor(NewtonCommon.colVectorF_WYYL);
                        } else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "MoCaLi": {
                        // Uses the same pattern with vctF_MCL.
                        if (vctF_MCL.magnitude >= NewtonCommon.dVectorDataFMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            newton.scripts[0].SetLength((float)(vctF_MCL.magnitude * NewtonCommon.dVectorFScale));
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_MCL);
                            newton.scripts[0].SetColor(NewtonCommon.colVectorF_MoCa);
                        } else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "ZhiChiLi": {
                        // All arrows are hidden first, so arrows left over from a frame with more
                        // entries than iCount_ZCL now have do not stay on screen.
                        foreach (var gme in newton.gmeVectors) {
                            if (gme != null) {
                                gme.SetActive(false);
                            }
        				}
		                
				        // With a count of zero nothing is drawn. Slot 0 is hidden again here,
				        // although the loop above has already done it.
				        if (iCount_ZCL == 0) {
                            newton.gmeVectors[0].SetActive(false);
				        } else {
						    // The first entry uses slot 0, which was made before the switch.
						    // Entries from index 1 up are grown below.
						    if(vctF_ZCL[0].magnitude >= NewtonCommon.dVectorDataFMin) {
							    if(!newton.gmeVectors[0].activeSelf) {
								    newton.gmeVectors[0].SetActive(true);
							    }
							    newton.gmeVectors[0].transform.position = gameObject.transform.position;
                                newton.scripts[0].SetLength((float)(vctF_ZCL[0].magnitude * NewtonCommon.dVectorFScale));
                                newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_ZCL[0]);
                                newton.scripts[0].SetColor(NewtonCommon.colVectorF_ZhiChi);
						    } else {
                                newton.gmeVectors[0].SetActive(false);
						    }
					        // Extra arrows are made on demand. The lists only grow, and unused
					        // slots stay hidden because of the loop at the top of the case.
					        if(iCount_ZCL > 1) {
						        for(int i = 1; i < iCount_ZCL; i++) {
							        // Slots are filled in order from 1 and slot 0 already exists,
							        // so whenever Count <= i it equals i and Add lands at index i.
							        if(newton.gmeVectors.Count <= i) {
                                        newton.gmeVectors.Add(GameObject.Instantiate(Resources.Load("Objects/ObjParts/NewtonVector"), gameObject.transform.position, Quaternion.identity) as GameObject);

                                        newton.gmeVectors[i].transform.SetParent(null);

                                        newton.scripts.Add(newton.gmeVectors[i].GetComponent<_NewtonVector_S>());
							        }
                                    else if (newton.gmeVectors[i] == null) {
                                        newton.gmeVectors[i] = GameObject.Instantiate(Resources.Load("Objects/ObjParts/NewtonVector"), gameObject.transform.position, Quaternion.identity) as GameObject;

                                        newton.gmeVectors[i].transform.SetParent(null);

                                        newton.scripts[i] = newton.gmeVectors[i].GetComponent<_NewtonVector_S>();
                                    }

							        // Each extra entry gets its own show-or-hide check against
							        // dVectorDataFMin. Arrows do not depend on one another.
							        if(vctF_ZCL[i].magnitude >= NewtonCommon.dVectorDataFMin) {
								        newton.gmeVectors[i].SetActive(true);
								        newton.gmeVectors[i].transform.position = gameObject.transform.position;
                                        newton.scripts[i].SetLength((float)(vctF_ZCL[i].magnitude * NewtonCommon.dVectorFScale));
                                        newton.gmeVectors[i].transform.LookAt(gameObject.transform.position + vctF_ZCL[i]);
                                        newton.scripts[i].SetColor(NewtonCommon.colVectorF_ZhiChi);
							        } else {
                                        newton.gmeVectors[i].SetActive(false);
							        }
						        }
					        }
				        }
                        break;
                    }
                case "TanHuangLi": {
                        // Hides leftover arrows first, as the case above does.
                        foreach (var gme in newton.gmeVectors) {
                            if (gme != null) {
                                gme.SetActive(false);
                            }
                        }

                        if (iCount_THTL == 0) {
                            newton.gmeVectors[0].SetActive(false);
                        } else {
                            // Works like the case above, except that each arrow starts at
                            // worldPosition_THTL at the same index rather than at the object's
                            // position. That array needs at least iCount_THTL entries.
                            if(vctF_THTL[0].magnitude >= NewtonCommon.dVectorDataFMin) {
							    if(!newton.gmeVectors[0].activeSelf) {
								    newton.gmeVectors[0].SetActive(true);
							    }
                                // Example: a point at (2, 0, 0) with force (0, 3, 0) puts the
                                // arrow base at (2, 0, 0) and aims it at (2, 3, 0).
                                newton.gmeVectors[0].transform.position = worldPosition_THTL[0];
                                newton.scripts[0].SetLength((float)(vctF_THTL[0].magnitude * NewtonCommon.dVectorFScale));
                                newton.gmeVectors[0].transform.LookAt(worldPosition_THTL[0] + vctF_THTL[0]);
                                newton.scripts[0].SetColor(NewtonCommon.colVectorF_TanHuang);
						    } else {
                                newton.gmeVectors[0].SetActive(false);
						    }
                            if(iCount_THTL > 1) {
						        // Extra arrows are grown and filled by the same rule as above.
						        // Their positions are read per index from worldPosition_THTL.
						        for(int i = 1; i < iCount_THTL; i++) {
							        if(newton.gmeVectors.Count <= i) {
                                        newton.gmeVectors.Add(GameObject.Instantiate(Resources.Load("Objects/ObjParts/NewtonVector"), gameObject.transform.position, Quaternion.identity) as GameObject);

                                        newton.gmeVectors[i].transform.SetParent(null);

                                        newton.scripts.Add(newton.gmeVectors[i].GetComponent<_NewtonVector_S>());
							        }
                                    else if (newton.gmeVectors[i] == null) {
                                        newton.gmeVectors[i] = GameObject.Instantiate(Resources.Load("Objects/ObjParts/NewtonVector"), gameObject.transform.position, Quaternion.identity) as GameObject;

                                        newton.gmeVectors[i].transform.SetParent(null);

                                        newton.scripts[i] = newton.gmeVectors[i].GetComponent<_NewtonVector_S>();
                                    }

							        if(vctF_THTL[i].magnitude >= NewtonCommon.dVectorDataFMin) {
								        newton.gmeVectors[i].SetActive(true);
								        newton.gmeVectors[i].transform.position = worldPosition_THTL[i];
                                        newton.scripts[i].SetLength((float)(vctF_THTL[i].magnitude * NewtonCommon.dVectorFScale));
                                        newton.gmeVectors[i].transform.LookAt(worldPosition_THTL[i] + vctF_THTL[i]);
                                        newton.scripts[i].SetColor(NewtonCommon.colVectorF_TanHuang);
							        } else {
                                        newton.gmeVectors[i].SetActive(false);
							        }
						        }
					        }
				        }
                        break;
                    }
                case "ShuZhiGuoGuoLiang": {
                        // Hides leftover arrows before drawing the current iCount_SZGGL entries.
                        foreach (var gme in newton.gmeVectors) {
                            if (gme != null) {
                                gme.SetActive(false);
                            }
                        }

                        if (iCount_SZGGL == 0) {
                            newton.gmeVectors[0].SetActive(false);
                        } else {
                            // Uses the same multi-arrow pattern, starting from the object's
                            // position with vctF_SZGGL and the colVectorF_SZGG colour. vctF_SZGGL
                            // needs at least iCount_SZGGL entries.
                            if(vctF_SZGGL[0].magnitude >= NewtonCommon.dVectorDataFMin) {
							    if(!newton.gmeVectors[0].activeSelf) {
								    newton.gmeVectors[0].SetActive(true);
							    }
                                newton.gmeVectors[0].transform.position = gameObject.transform.position;
                                newton.scripts[0].SetLength((float)(vctF_SZGGL[0].magnitude * NewtonCommon.dVectorFScale));
                                newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + vctF_SZGGL[0]);
                                newton.scripts[0].SetColor(NewtonCommon.colVectorF_SZGG);
						    } else {
                                newton.gmeVectors[0].SetActive(false);
						    }
                            if(iCount_SZGGL > 1) {
						        // Grows missing or destroyed slots from index 1 up, as the cases
						        // above do.
						        for(int i = 1; i < iCount_SZGGL; i++) {
							        if(newton.gmeVectors.Count <= i) {
                                        newton.gmeVectors.Add(GameObject.Instantiate(Resources.Load("Objects/ObjParts/NewtonVector"), gameObject.transform.position, Quaternion.identity) as GameObject);

                                        newton.gmeVectors[i].transform.SetParent(null);

                                        newton.scripts.Add(newton.gmeVectors[i].GetComponent<_NewtonVector_S>());
							        }
                                    else if (newton.gmeVectors[i] == null) {
                                        newton.gmeVectors[i] = GameObject.Instantiate(Resources.Load("Objects/ObjParts/NewtonVector"), gameObject.transform.position, Quaternion.identity) as GameObject;

                                        newton.gmeVectors[i].transform.SetParent(null);

                                        newton.scripts[i] = newton.gmeVectors[i].GetComponent<_NewtonVector_S>();
                                    }

							        if(vctF_SZGGL[i].magnitude >= NewtonCommon.dVectorDataFMin) {
								        newton.gmeVectors[i].SetActive(true);
								        newton.gmeVectors[i].transform.position = gameObject.transform.position;
                                        newton.scripts[i].SetLength((float)(vctF_SZGGL[i].magnitude * NewtonCommon.dVectorFScale));
                                        newton.gmeVectors[i].transform.LookAt(gameObject.transform.position + vctF_SZGGL[i]);
                                        newton.scripts[i].SetColor(NewtonCommon.colVectorF_SZGG);
							        } else {
                                        newton.gmeVectors[i].SetActive(false);
							        }
						        }
					        }
				        }
                        break;
                    }
                case "SuDu": {
                        // Velocity arrows are gated on vR against dVectorDataVMin, and their
                        // length is divided by NewtonCommon.dScale. Example: vR 4, dVectorVScale
                        // 0.5 and dScale 2 give length 1.
                        if (labObj.vR >= NewtonCommon.dVectorDataVMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            // When Lab3D.iPlayStation is 0, length and direction come from vR0 and
                            // vx0, vy0, vz0 instead of the live fields.
                            if (Lab3D.iPlayStation == 0) {
                                newton.scripts[0].SetLength((float)(labObj.vR0 * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                                newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3((float)labObj.vx0, (float)labObj.vy0, (float)labObj.vz0));
                            }
                            else {
                                newton.scripts[0].SetLength((float)(labObj.vR * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                                newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3((float)labObj.vx, (float)labObj.vy, (float)labObj.vz));
                            }
                            newton.scripts[0].SetColor(NewtonCommon.colVectorV);
                        }
                        else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                // The gate still tests the full vR, not the x part alone. The signed x value goes
                // straight to SetLength.
                case "SuDuX": {
                        if (labObj.vR >= NewtonCommon.dVectorDataVMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            if (Lab3D.iPlayStation == 0) {
                                newton.scripts[0].SetLength((float)(labObj.vx0 * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                            }
                            else {
                                newton.scripts[0].SetLength((float)(labObj.vx * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                            }
                            // The arrow always aims along world +X, whatever the sign of the
                            // component.
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(1, 0, 0));
                            newton.scripts[0].SetColor(NewtonCommon.colVectorV);
                        } else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "SuDuY": {
                        // Uses the same rule as the x case, with the y fields and the world +Y
                        // direction.
                        if (labObj.vR >= NewtonCommon.dVectorDataVMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            if (Lab3D.iPlayStation == 0) {
                                newton.scripts[0].SetLength((float)(labObj.vy0 * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                            }
                            else {
                                newton.scripts[0].SetLength((float)(labObj.vy * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                            }
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(0, 1, 0));
                            newton.scripts[0].SetColor(NewtonCommon.colVectorV);
                        }
                        else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "SuDuZ": {
                        // Uses the same rule with the z fields and the world +Z direction.
                        if (labObj.vR >= NewtonCommon.dVectorDataVMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            if (Lab3D.iPlayStation == 0) {
                                newton.scripts[0].SetLength((float)(labObj.vz0 * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                            }
                            else {
                                newton.scripts[0].SetLength((float)(labObj.vz * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                            }
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(0, 0, 1));
                            newton.scripts[0].SetColor(NewtonCommon.colVectorV);
                        }
                        else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "JiaSuDu": {
                        // Acceleration arrows are gated on aR against dVectorDataAMin and scaled
                        // by dVectorAScale divided by dScale. Unlike velocity, they have no
                        // iPlayStation branch and always read the live fields.
                        if (labObj.aR >= NewtonCommon.dVectorDataAMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            newton.scripts[0].SetLength((float)(labObj.aR * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3((float)labObj.ax, (float)labObj.ay, (float)labObj.az));
                            newton.scripts[0].SetColor(NewtonCommon.colVectorA);
                        }
                        else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "JiaSuDuX": {
                        // The gate tests the full aR, while the length uses the signed ax and the
                        // direction stays fixed along +X.
                        if (labObj.aR >= NewtonCommon.dVectorDataAMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            newton.scripts[0].SetLength((float)(labObj.ax * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(1, 0, 0));
                            newton.scripts[0].SetColor(NewtonCommon.colVectorA);
                        }
                        else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "JiaSuDuY": {
                        // Uses the same rule with ay and the world +Y direction.
                        if (labObj.aR >= NewtonCommon.dVectorDataAMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            newton.scripts[0].SetLength((float)(labObj.ay * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(0, 1, 0));
                            newton.scripts[0].SetColor(NewtonCommon.colVectorA);
                        }
                        else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
                case "JiaSuDuZ": {
                        // Uses the same rule with az and the world +Z direction.
                        if (labObj.aR >= NewtonCommon.dVectorDataAMin) {
                            newton.gmeVectors[0].SetActive(true);
                            newton.gmeVectors[0].transform.position = gameObject.transform.position;
                            newton.scripts[0].SetLength((float)(labObj.az * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                            newton.gmeVectors[0].transform.LookAt(gameObject.transform.position + new Vector3(0, 0, 1));
                            newton.scripts[0].SetColor(NewtonCommon.colVectorA);
                        }
                        else {
                            newton.gmeVectors[0].SetActive(false);
                        }
                        break;
                    }
            }
        }
    }
}
