/*
 * Copies values from labObj into the text of the labels bound to it, so each label shows either
 * the object's stored starting values or its running ones. RefreshBL walks the shared list
 * LabProgram.BLs and keeps labels whose name is the object's showName followed by "_Point" and a
 * key. It stamps each kept label with NewtonCommon.dNewtonTimeNow and turns the key into a number
 * through a lookup table built on each call. That number picks, in a switch, which field of labObj
 * is written into the label's strValue. Lab3D.iPlayStation decides which switch runs: zero selects
 * a switch that mostly reads the fields ending in 0, and any other value selects one that reads
 * the unsuffixed fields.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public partial class _MovingObject : MonoBehaviour {

    /// <summary>
    /// Takes no arguments and returns nothing. Its only effect is writing dLabTime and, for known
    /// keys, strValue on matching entries of LabProgram.BLs. Labels belonging to other objects are
    /// never touched.
    /// </summary>
    private void RefreshBL() { // Refreshes label values
        int i;
        // The suffix runs from here to the end of the name, so its length is Length minus p.
        int p;  // index of position in name of object
        // Holds "_Point" plus the key, for example _PointvR; the key is what remains after the
        // first six characters are dropped.
        string ObjNameEnd;  // Like _Point1 from Object_Point1
        // The table is local and rebuilt on every call; it maps key text to the case numbers 0 to
        // 37 used by both switches. Its capacity of 38 equals its number of entries. Add throws
        // ArgumentException on a repeated key, so any new key must be unique. Any new number needs
        // a matching case in both switches, or it falls into default and the label is left
        // unchanged.
        Dictionary<string,int> dictionaryVariablesIndexesBL = new Dictionary<string,int>(38);

        // Only the number a key maps to decides which field its label shows, because the switches
        // compare numbers and never look at the key text. For example, key dE0 maps to 0, and case
        // 0 reads dMass0 or dMass.
        dictionaryVariablesIndexesBL.Add($"dE0", 0);
        dictionaryVariablesIndexesBL.Add($"aFYJ", 1);
        dictionaryVariablesIndexesBL.Add($"aR", 2);
        dictionaryVariablesIndexesBL.Add($"dMass", 3);
        dictionaryVariablesIndexesBL.Add($"dR", 4);
        dictionaryVariablesIndexesBL.Add($"aFWJ", 5);
        dictionaryVariablesIndexesBL.Add($"y", 6);
        dictionaryVariablesIndexesBL.Add($"dDFC", 7);
        dictionaryVariablesIndexesBL.Add($"dTXXS", 8);
        dictionaryVariablesIndexesBL.Add($"dJFC", 9);
        dictionaryVariablesIndexesBL.Add($"dEk", 10);
        dictionaryVariablesIndexesBL.Add($"vx", 11);
        dictionaryVariablesIndexesBL.Add($"x", 12);
        dictionaryVariablesIndexesBL.Add($"rz", 13);
        dictionaryVariablesIndexesBL.Add($"vy", 14);
        dictionaryVariablesIndexesBL.Add($"ry", 15);
        dictionaryVariablesIndexesBL.Add($"vz", 16);
        dictionaryVariablesIndexesBL.Add($"z", 17);
        dictionaryVariablesIndexesBL.Add($"pR", 18);
        dictionaryVariablesIndexesBL.Add($"pFWJ", 19);
        dictionaryVariablesIndexesBL.Add($"vFYJ", 20);
        dictionaryVariablesIndexesBL.Add($"mvR", 21);
        dictionaryVariablesIndexesBL.Add($"mvx", 22);
        dictionaryVariablesIndexesBL.Add($"mvFWJ", 23);
        dictionaryVariablesIndexesBL.Add($"pFYJ", 24);
        dictionaryVariablesIndexesBL.Add($"dEp", 25);
        dictionaryVariablesIndexesBL.Add($"ax", 26);
        dictionaryVariablesIndexesBL.Add($"rx", 27);
        dictionaryVariablesIndexesBL.Add($"mvy", 28);
        dictionaryVariablesIndexesBL.Add($"mvR0", 29);
        dictionaryVariablesIndexesBL.Add($"ay", 30);
        dictionaryVariablesIndexesBL.Add($"dEk0", 31);
        dictionaryVariablesIndexesBL.Add($"vR", 32);
        dictionaryVariablesIndexesBL.Add($"mvz", 33);
        dictionaryVariablesIndexesBL.Add($"az", 34);
        dictionaryVariablesIndexesBL.Add($"aFYJ0", 35);
        dictionaryVariablesIndexesBL.Add($"aFWJ0", 36);
        // Keys use the default string comparer, which is case-sensitive, so a label ending in
        // _PointIsVisible finds nothing.
        dictionaryVariablesIndexesBL.Add($"isVisible", 37);

        // Any value other than zero, negative ones included, takes the second branch.
        if (Lab3D.iPlayStation == 0) { // Not playing: show initial values
            // Every label in the shared list is tested against this one object, so the cost of a
            // call grows with the length of the list.
            for (i = 0; i < LabProgram.BLs.Count; i++) { // For each BL
                // Names without "_Point" are skipped here, so the IndexOf calls below are not
                // reached for them; Substring(0, -1) would throw.
                if (LabProgram.BLs[i].name.Contains("_Point")) { // If Label contains "_Point" in it's name
                    // The match is exact and case-sensitive. IndexOf finds the first "_Point", so
                    // in a name that holds it twice the prefix ends at the first occurrence.
                    // Example: the name Ball_PointvR with showName Ball gives the prefix Ball,
                    // which matches.
                    if (LabProgram.BLs[i].name.Substring(0,LabProgram.BLs[i].name.IndexOf("_Point")) == labObj.showName) { // If Label's name before "_Point" is equal to item's name
                        p = LabProgram.BLs[i].name.IndexOf("_Point"); // Index of position in name of object
                        // The substring runs from p to the end of the name. For Ball_PointvR, p is
                        // 4 and the length is 12 - 4 = 8, giving _PointvR.
                        ObjNameEnd = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf("_Point"),(LabProgram.BLs[i].name.Length - p)); // _Point1
                        // The time is set before the key is looked up, so a label with an unknown
                        // key still gets a new time while its value stays as it was.
                        LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow; // Refresh time

                        // Drops the six characters of "_Point": _PointvR becomes vR, which the
                        // table maps to 32, so case 32 writes mvFWJ0 here. A key missing from the
                        // table, including the empty key of a name that ends in "_Point", yields
                        // -1, which no case matches.
                        switch(dictionaryVariablesIndexesBL.TryGetValue(ObjNameEnd.Substring("_Point".Length), out int value) ? value : -1) {
                            // Each case replaces strValue outright with the ToString text of one
                            // field; nothing is appended or merged.
                            case 0:
                                LabProgram.BLs[i].strValue = labObj.dMass0.ToString();
                                break;
                            case 1:
                                LabProgram.BLs[i].strValue = labObj.dR0.ToString();
                                break;
                            case 2:
                                LabProgram.BLs[i].strValue = labObj.dE0.ToString();
                                break;
                            case 3:
                                LabProgram.BLs[i].strValue = labObj.dTXXS0.ToString();
                                break;
                            case 4:
                                LabProgram.BLs[i].strValue = labObj.dJFC0.ToString();
                                break;
                            case 5:
                                LabProgram.BLs[i].strValue = labObj.dDFC0.ToString();
                                break;
                            case 6:
                                LabProgram.BLs[i].strValue = labObj.x0.ToString();
                                break;
                            case 7:
                                LabProgram.BLs[i].strValue = labObj.y0.ToString();
                                break;
                            case 8:
                                LabProgram.BLs[i].strValue = labObj.z0.ToString();
                                break;
                            case 9:
                                LabProgram.BLs[i].strValue = labObj.pR0.ToString();
                                break;
                            case 10:
                                LabProgram.BLs[i].strValue = labObj.pFYJ0.ToString();
                                break;
                            case 11:
                                LabProgram.BLs[i].strValue = labObj.pFWJ0.ToString();
                                break;
                            case 12:
                                LabProgram.BLs[i].strValue = labObj.rx0.ToString();
                                break;
                            case 13:
                                LabProgram.BLs[i].strValue = labObj.ry0.ToString();
                                break;
                            case 14:
                                LabProgram.BLs[i].strValue = labObj.rz0.ToString();
                                break;
                            case 15:
                                LabProgram.BLs[i].strValue = labObj.vx0.ToString();
                                break;
                            case 16:
                                LabProgram.BLs[i].strValue = labObj.vy0.ToString();
                                break;
                            case 17:
                                LabProgram.BLs[i].strValue = labObj.vz0.ToString();
                                break;
                            case 18:
                                LabProgram.BLs[i].strValue = labObj.vR0.ToString();
                                break;
                            case 19:
                                LabProgram.BLs[i].strValue = labObj.vFYJ0.ToString();
                                break;
                            case 20:
                                LabProgram.BLs[i].strValue = labObj.vFWJ0.ToString();
                                break;
                            // Cases 21 to 26 read the same fields in both branches, because these
                            // fields have no 0 variant. Their labels therefore show current values
                            // even when iPlayStation is zero.
                            case 21:
                                LabProgram.BLs[i].strValue = labObj.ax.ToString();
                                break;
                            case 22:
                                LabProgram.BLs[i].strValue = labObj.ay.ToString();
                                break;
                            case 23:
                                LabProgram.BLs[i].strValue = labObj.az.ToString();
                                break;
                            case 24:
                                LabProgram.BLs[i].strValue = labObj.aR.ToString();
                                break;
                            case 25:
                                LabProgram.BLs[i].strValue = labObj.aFYJ.ToString();
                                break;
                            case 26:
                                LabProgram.BLs[i].strValue = labObj.aFWJ.ToString();
                                break;
                            case 27:
                                LabProgram.BLs[i].strValue = labObj.mvx0.ToString();
                                break;
                            case 28:
                                LabProgram.BLs[i].strValue = labObj.mvy0.ToString();
                                break;
                            case 29:
                                LabProgram.BLs[i].strValue = labObj.mvz0.ToString();
                                break;
                            case 30:
                                LabProgram.BLs[i].strValue = labObj.mvR0.ToString();
                                break;
                            case 31:
                                LabProgram.BLs[i].strValue = labObj.mvFYJ0.ToString();
                                break;
                            case 32:
                                LabProgram.BLs[i].strValue = labObj.mvFWJ0.ToString();
                                break;
                            case 33:
                                LabProgram.BLs[i].strValue = labObj.dEk0.ToString();
                                break;
                            case 34:
                                LabProgram.BLs[i].strValue = labObj.dEp0.ToString();
                                break;
                            // The sum is formed before conversion, so the label shows a single
                            // number; for example, dEp0 3 and dEk0 1 give 4.
                            case 35: // dEp0 + dEk0
                                LabProgram.BLs[i].strValue = (labObj.dEp0 + labObj.dEk0).ToString();
                                break;
                            // Flags become "1" for true and an empty string for false, not True or
                            // False, so whatever reads strValue must treat empty as false.
                            // labObj.isEnable has no 0 variant and reads the same in both
                            // branches.
                            case 36:
                                if (labObj.isEnable) { // Label is enabled
                                    LabProgram.BLs[i].strValue = "1";
                                }
                                else { // Label is not enabled
                                    LabProgram.BLs[i].strValue = "";
                                }
                                break;
                            // Uses the same "1" or empty-string encoding as case 36, applied to
                            // labObj.isVisible, which is also shared by both branches.
                            case 37:
                                if (labObj.isVisible) { // Object is visible
                                    LabProgram.BLs[i].strValue = "1";
                                }
                                else { // Item is not visible
                                    LabProgram.BLs[i].strValue = "";
                                }
                                break;
                            // Reached for -1 and for any number without a case. strValue keeps
                            // whatever it held before, although dLabTime has already been
                            // refreshed.
                            default:
                                break;
                        }
                    }
                }
            }
        }
        else { // Playing: show current values
            // This loop uses the same filter, suffix extraction and time stamp as the branch
            // above; only the fields read differ. A change to the name-matching rules must be made
            // in both loops to keep them in step.
            for (i = 0; i < LabProgram.BLs.Count; i++) { // For each BL
                if (LabProgram.BLs[i].name.Contains("_Point")) { // If Label contains "_Point" in it's name
                    if (LabProgram.BLs[i].name.Substring(0,LabProgram.BLs[i].name.IndexOf("_Point")) == labObj.showName) { // If Label's name before "_Point" is equal to item's name
                        p = LabProgram.BLs[i].name.IndexOf("_Point"); // Index of position in name of object
                        ObjNameEnd = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf("_Point"),(LabProgram.BLs[i].name.Length - p)); // _Point1
                        // As in the first branch, the stamp comes before the lookup, so unknown
                        // keys are stamped too.
                        LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow; // Refresh time

                        // The same table serves both branches, so a key reaches the same case
                        // number in each. The cases line up field for field with the first switch,
                        // with the 0 suffix dropped. Ball_PointvR again gives 32, which here
                        // writes mvFWJ.
                        switch(dictionaryVariablesIndexesBL.TryGetValue(ObjNameEnd.Substring("_Point".Length), out int value) ? value : -1) {
                            // Reads the fields that have no 0 suffix, so while playing the label
                            // follows whatever values labObj holds at the moment of this call.
                            case 0:
                                LabProgram.BLs[i].strValue = labObj.dMass.ToString();
                                break;
                            case 1:
                                LabProgram.BLs[i].strValue = labObj.dR.ToString();
                                break;
                            case 2:
                                LabProgram.BLs[i].strValue = labObj.dE.ToString();
                                break;
                            case 3:
                                LabProgram.BLs[i].strValue = labObj.dTXXS.ToString();
                                break;
                            case 4:
                                LabProgram.BLs[i].strValue = labObj.dJFC.ToString();
                                break;
                            case 5:
                                LabProgram.BLs[i].strValue = labObj.dDFC.ToString();
                                break;
                            case 6:
                                LabProgram.BLs[i].strValue = labObj.x.ToString();
                                break;
                            case 7:
                                LabProgram.BLs[i].strValue = labObj.y.ToString();
                                break;
                            case 8:
                                LabProgram.BLs[i].strValue = labObj.z.ToString();
                                break;
                            case 9:
                                LabProgram.BLs[i].strValue = labObj.pR.ToString();
                                break;
                            case 10:
                                LabProgram.BLs[i].strValue = labObj.pFYJ.ToString();
                                break;
                            case 11:
                                LabProgram.BLs[i].strValue = labObj.pFWJ.ToString();
                                break;
                            case 12:
                                LabProgram.BLs[i].strValue = labObj.rx.ToString();
                                break;
                            case 13:
                                LabProgram.BLs[i].strValue = labObj.ry.ToString();
                                break;
                            case 14:
                                LabProgram.BLs[i].strValue = labObj.rz.ToString();
                                break;
                            case 15:
                                LabProgram.BLs[i].strValue = labObj.vx.ToString();
                                break;
                            case 16:
                                LabProgram.BLs[i].strValue = labObj.vy.ToString();
                                break;
                            case 17:
                                LabProgram.BLs[i].strValue = labObj.vz.ToString();
                                break;
                            case 18:
                                LabProgram.BLs[i].strValue = labObj.vR.ToString();
                                break;
                            case 19:
                                LabProgram.BLs[i].strValue = labObj.vFYJ.ToString();
                                break;
                            case 20:
                                LabProgram.BLs[i].strValue = labObj.vFWJ.ToString();
                                break;
                            case 21:
                                LabProgram.BLs[i].strValue = labObj.ax.ToString();
                                break;
                            case 22:
                                LabProgram.BLs[i].strValue = labObj.ay.ToString();
                                break;
                            case 23:
                                LabProgram.BLs[i].strValue = labObj.az.ToString();
                                break;
                            case 24:
                                LabProgram.BLs[i].strValue = labObj.aR.ToString();
                                break;
                            case 25:
                                LabProgram.BLs[i].strValue = labObj.aFYJ.ToString();
                                break;
                            case 26:
                                LabProgram.BLs[i].strValue = labObj.aFWJ.ToString();
                                break;
                            case 27:
                                LabProgram.BLs[i].strValue = labObj.mvx.ToString();
                                break;
                            case 28:
                                LabProgram.BLs[i].strValue = labObj.mvy.ToString();
                                break;
                            case 29:
                                LabProgram.BLs[i].strValue = labObj.mvz.ToString();
                                break;
                            case 30:
                                LabProgram.BLs[i].strValue = labObj.mvR.ToString();
                                break;
                            case 31:
                                LabProgram.BLs[i].strValue = labObj.mvFYJ.ToString();
                                break;
                            case 32:
                                LabProgram.BLs[i].strValue = labObj.mvFWJ.ToString();
                                break;
                            case 33:
                                LabProgram.BLs[i].strValue = labObj.dEk.ToString();
                                break;
                            case 34:
                                LabProgram.BLs[i].strValue = labObj.dEp.ToString();
                                break;
                            // This is the same sum as case 35 of the first switch, taken over the
                            // current fields instead of the ones ending in 0.
                            case 35: // dEp + dEk
                                LabProgram.BLs[i].strValue = (labObj.dEp + labObj.dEk).ToString();
                                break;
                            case 36:
                                if (labObj.isEnable) { // Label is enabled
                                    LabProgram.BLs[i].strValue = "1";
                                }
                                else { // Label is not enabled
                                    LabProgram.BLs[i].strValue = "";
                                }
                                break;
                            case 37:
                                if (labObj.isVisible) { // Object is visible
                                    LabProgram.BLs[i].strValue = "1";
                                }
                                else { // Item is not visible
                                    LabProgram.BLs[i].strValue = "";
                                }
                                break;
                            // Unknown keys again leave strValue as it was.
                            default:
                                break;
                        }
                    }
                }
            }
        }
    }
}
