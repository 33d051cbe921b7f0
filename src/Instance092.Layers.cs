// Written for the build: phy_zenvano_092 raycasts against the layers Instance092.XuanNiu (the
// knobs) and Instance092.ThisFaceToMouse (the parts that turn to the mouse), which no file held;
// the layer names are the members' names.
public partial class Instance092
{
    public const string XuanNiu = "XuanNiu";
    public const string ThisFaceToMouse = "ThisFaceToMouse";
}
