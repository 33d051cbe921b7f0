// Written for the build: phy_zenvano_021 looks its show/hide button texts and the car-mass label
// up in Lab3D.languagesDic under keys that Instance021 holds and no file declared. The keys are
// hidden like the scripts' other strings: compile-only stand-ins, each its own name after "#".
public partial class Instance021
{
    public string ButtonBaseShow = "#ButtonBaseShow";
    public string ButtonHind = "#ButtonHind";
    public string TheCarMassText = "#TheCarMassText";
}
