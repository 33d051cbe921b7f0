// Stands in for the asset-bundle loading operation of Unity's AssetBundle Manager sample, as the
// project's copy of it extended it (the copy is not in the sources). Only what the scripts use: the
// name of the panorama picture that the Newton settings panel chooses as the background. The name
// is lost, so it reads as its own key, like the other lost name tables.
public class AssetBundleLoadAssetOperationFull
{
    public static string strImagePanoramaPicture = "#strImagePanoramaPicture";
}
