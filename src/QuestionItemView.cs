/*
 * Shows one quiz option, with chosen and normal images. A click on an entry that isn't chosen goes
 * to QuestionManager, which ignores it unless a question is showing and pickedOff is false.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Question entry for the quiz screen; selection goes through QuestionManager, which decides which
/// entry is chosen.
/// </summary>
public class QuestionItemView : MonoBehaviour
{
    public Text contentText;
    public Button selfButton;
    public GameObject ChoseImage;
    public GameObject NormalImage;
    bool beChose;
    public int selfId;
    public void InitItem(string vo)
    {
        contentText.text =vo;
        selfButton.onClick.AddListener(OnClickSelf);
        SetNormalState();
    }

    public void SetChoseState()
    {

        ChoseImage.SetActive(true);
        NormalImage.SetActive(false);
        beChose = true;
    }

    public void SetNormalState()
    {

        ChoseImage.SetActive(false);
        NormalImage.SetActive(true);
        beChose = false;
    }

    void OnClickSelf()
    {
        // Clicks on the entry that is already chosen are dropped, so it never re-selects itself.
        if (beChose==true)
        {
            return;
        }
        QuestionManager.Instance.OnChoseItem(this);
    }

}
