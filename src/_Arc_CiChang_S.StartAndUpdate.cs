/*
 * Keeps a Unity object's arc-shaped drawing in step with the lab object it shows. Start prepares
 * the object's data, refreshes the body and arrow, records the current visibility and scale, and
 * adds sixteen named values to the shared list `LabProgram.BLs`. Update then handles the object's
 * data according to the global play state, refreshes those values every frame, and applies the
 * object's visibility to twelve edge line renderers. It redraws the body and arrow only when
 * visibility, the body's local scale or `NewtonCommon.dScale` has changed since the last redraw.
 */
using UnityEngine;

public partial class _Arc_CiChang_S : MonoBehaviour
{
    /// <summary>
    /// Runs once before the first Update, so the values are registered before RefreshBL works on
    /// them each frame.
    /// </summary>
    void Start()
    {
        // Data is prepared and handled in stopped mode first, so Refresh and ReFreshArrow draw
        // from current values.
        PreparObjDatasForRun();
        DealObjDatasInUpdate_Stop();
        Refresh();
        ReFreshArrow();
        // Both fields hold the negated scale. For any nonzero scale, such as (1,2,1) stored as
        // (-1,-2,-1), the first Update sees `VecOldScale != localScale` and redraws once. A zero
        // scale negates to itself and triggers no redraw.
        VecOldScale = -gmeBody.transform.localScale;
        _VecOldScale = -gmeBody.transform.localScale;
        // Kept so Update can tell when `isVisible` has changed.
        bOldVisible = labObj.isVisible;

        // The variable is reused for each new entry, and each entry is appended in a fixed order.
        // Its name is `showName` plus a suffix from an indexed lookup, and its note comes from
        // another lookup.
        LabProgram.BL bl;

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27314);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27324);
        bl.strType = string.Empty;
        // `ToString()` with no arguments formats with the current culture. `strValue` starts equal
        // to `strInitValue`, and `strType` is left empty.
        bl.strInitValue = labObj.dNewtonVector[0].x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27342);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27352);
        bl.strType = string.Empty;
        bl.strInitValue = labObj.dNewtonVector[0].y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27370);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27380);
        bl.strType = string.Empty;
        bl.strInitValue = labObj.dNewtonVector[0].z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27398);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27406);
        bl.strType = string.Empty;
        // These are the object's position values, and the next three entries are its rotation
        // values.
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27420);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27428);
        bl.strType = string.Empty;
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27442);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27450);
        bl.strType = string.Empty;
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27464);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27480);
        bl.strType = string.Empty;
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27496);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27512);
        bl.strType = string.Empty;
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27528);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27544);
        bl.strType = string.Empty;
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27560);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27568);
        bl.strType = string.Empty;
        // These five entries carry the object's length, dR, width and left and right angle values.
        bl.strInitValue = labObj.dLength.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27576);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27584);
        bl.strType = string.Empty;
        bl.strInitValue = labObj.dR.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27592);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27608);
        bl.strType = string.Empty;
        bl.strInitValue = labObj.dWidth.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27620);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27644);
        bl.strType = string.Empty;
        bl.strInitValue = labObj.dLeftDeg.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27656);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27676);
        bl.strType = string.Empty;
        bl.strInitValue = labObj.dRightDeg.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27688);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27706);
        bl.strType = string.Empty;
        // Boolean fields are stored as one of two lookup strings, the first when true and the
        // second when false. The same two indices are used for enable and visibility.
        if (labObj.isEnable)
        {
            bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
        }
        else
        {
            bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
        }
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27716);
        bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(27736);
        bl.strType = string.Empty;
        if (labObj.isVisible)
        {
            bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3638);
        }
        else
        {
            bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4198);
        }
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        // All twelve edge renderers follow the single `isVisible` flag, so the edges show or hide
        // together.
        bool visible = labObj.isVisible;
        lineRenderEdgeArc_Front_R.enabled = visible;
        lineRenderEdgeArc_Back_R.enabled = visible;
        lineRenderEdgeArc_Front_r.enabled = visible;
        lineRenderEdgeArc_Back_r.enabled = visible;
        lineRenderEdgeStartXY_Front.enabled = visible;
        lineRenderEdgeStartXY_Back.enabled = visible;
        lineRenderEdgeEndXY_Front.enabled = visible;
        lineRenderEdgeEndXY_Back.enabled = visible;
        lineRenderEdgeStartZ_R.enabled = visible;
        lineRenderEdgeStartZ_r.enabled = visible;
        lineRenderEdgeEndZ_R.enabled = visible;
        lineRenderEdgeEndZ_r.enabled = visible;
    }

    /// <summary>
    /// Only the selected object, whose name matches `Lab3D.lastSelectedGmeObjName`, takes
    /// mode-specific data handling. States 1 and 2 share one path, and any other state value takes
    /// no branch.
    /// </summary>
    void Update()
    {
        if (Lab3D.lastSelectedGmeObjName == gameObject.name)
        {
            if (Lab3D.iPlayStation == 0)
            {
                DealObjDatasInUpdate_Stop();
            }
            else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
            {
                DealObjDatasInUpdate_RuningAndPause();
            }
        }

        // In stopped state this runs every frame for every object, selected or not.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }
        // The registered values are refreshed every frame whatever the play state.
        RefreshBL();

        // Visibility is applied again each frame, so a change to `isVisible` takes effect on the
        // edges at once, even before the redraw check below.
        bool visible = labObj.isVisible;
        lineRenderEdgeArc_Front_R.enabled = visible;
        lineRenderEdgeArc_Back_R.enabled = visible;
        lineRenderEdgeArc_Front_r.enabled = visible;
        lineRenderEdgeArc_Back_r.enabled = visible;
        lineRenderEdgeStartXY_Front.enabled = visible;
        lineRenderEdgeStartXY_Back.enabled = visible;
        lineRenderEdgeEndXY_Front.enabled = visible;
        lineRenderEdgeEndXY_Back.enabled = visible;
        lineRenderEdgeStartZ_R.enabled = visible;
        lineRenderEdgeStartZ_r.enabled = visible;
        lineRenderEdgeEndZ_R.enabled = visible;
        lineRenderEdgeEndZ_r.enabled = visible;

        // A redraw happens when any of the three watched values differs from its recorded copy. If
        // none has changed, Refresh and ReFreshArrow are skipped for the frame.
        if (bOldVisible != labObj.isVisible
            || VecOldScale != gmeBody.transform.localScale
            || oldNewtonScale != NewtonCommon.dScale)
        {
            // The negated scale is stored before the redraw and the real scale after it. During
            // Refresh and ReFreshArrow the two fields therefore differ from the body's scale.
            VecOldScale = -gmeBody.transform.localScale;
            _VecOldScale = -gmeBody.transform.localScale;
            Refresh();
            ReFreshArrow();
            bOldVisible = labObj.isVisible;
            // Recording the current values after the redraw makes the next frame's check pass
            // unchanged, so the redraw runs once per change.
            VecOldScale = gmeBody.transform.localScale;
            _VecOldScale = gmeBody.transform.localScale;
            // Tracking the global scale means a change to `NewtonCommon.dScale` alone also forces
            // a redraw.
            oldNewtonScale = NewtonCommon.dScale;
        }
    }
}
