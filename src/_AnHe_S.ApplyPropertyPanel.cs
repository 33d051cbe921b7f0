/*
 * Copies edited values from the shared Lab3D.propertySets list into labObj by walking one index
 * through the list in a fixed order, then calls PreparObjDatasForRun so the object takes up the
 * new values.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
    //Apply this->panelProperties to labObj.properties
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        //:::: Copy properties between Lab3D and LabObject ::::
        int iProp = 0; //Panel items include entries that are skipped here
	// Every read and skip advances iProp once, so the layout is fixed: showName at 1,
	// intDates[0..3] at 3–6, intDates[4..7] at 8–11, x0–z0 at 13–15, rx0–rz0 at 17–19.
	iProp++;
	labObj.showName = Lab3D.propertySets[iProp++].strProperty;
	iProp++;
	// The cast truncates toward zero, so 3.9 becomes 3.
	labObj.intDates[0] = (int)Lab3D.propertySets[iProp++].dProperty;
	labObj.intDates[1] = (int)Lab3D.propertySets[iProp++].dProperty;
	labObj.intDates[2] = (int)Lab3D.propertySets[iProp++].dProperty;
	labObj.intDates[3] = (int)Lab3D.propertySets[iProp++].dProperty;
	iProp++;
	labObj.intDates[4] = (int)Lab3D.propertySets[iProp++].dProperty;
	labObj.intDates[5] = (int)Lab3D.propertySets[iProp++].dProperty;
	labObj.intDates[6] = (int)Lab3D.propertySets[iProp++].dProperty;
	labObj.intDates[7] = (int)Lab3D.propertySets[iProp++].dProperty;
	iProp++;
	labObj.x0 = Lab3D.propertySets[iProp++].dProperty;
	labObj.y0 = Lab3D.propertySets[iProp++].dProperty;
	labObj.z0 = Lab3D.propertySets[iProp++].dProperty;
	iProp++;
	labObj.rx0 = Lab3D.propertySets[iProp++].dProperty;
	labObj.ry0 = Lab3D.propertySets[iProp++].dProperty;
	labObj.rz0 = Lab3D.propertySets[iProp++].dProperty;

        //Accept property changes
        this.PreparObjDatasForRun();
    }
}
