/*
 * Toggles a translucent grey tint on one Image per click and clears the previously tinted image
 * through the index shared in Instance088.RecordDeletIndex. A press only sets a flag, and the
 * toggle runs in the next Update.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using zSpace.Core;
using UnityEngine.EventSystems;
public class ImageCtrl : MonoBehaviour
{

    public int CurrImageIndex;

    public bool IsChangeImageColor = false;
    public Image currImage;

    private bool isImageDown = false;

    private void Start()
    {
        currImage = this.GetComponent<Image>();
    }
    public void Update()
    {
        if (isImageDown)
        {
            if (IsChangeImageColor)
            {
                ImageClose();
            }
            else
            {
                // A value of -1 means no image was recorded yet; otherwise the earlier selection
                // loses its tint before this one takes its place.
                if (Instance088.instance.RecordDeletIndex != -1)
                {
                    Instance088.instance._DataCtrl088.ListImage[Instance088.instance.RecordDeletIndex].ImageClose();
                }
                Instance088.instance.RecordDeletIndex = CurrImageIndex;
                currImage.color = new Color(100f / 255, 100f / 255, 100f / 255, 100f / 255);
                IsChangeImageColor = true;
            }
            isImageDown = false;
        }
    }
    public void ImageDown()
    {
        isImageDown = true;
        // Stops the pending check coroutine in Instance088 from clearing every image for this
        // click.
        Instance088.instance.isClearImage = false;
    }
    public void ImageClose()
    {
        // Alpha 0 hides the tint but keeps the grey RGB.
        currImage.color = new Color(100f / 255, 100f / 255, 100f / 255, 0);
        IsChangeImageColor = false;
    }
}
