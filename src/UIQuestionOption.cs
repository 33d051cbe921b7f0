/*
 * A clickable answer option in a question UI. Init labels it with an optional prefix plus the
 * content, stores its index and click callback, and resets the highlight and the Toggle. Pointer
 * enter and exit switch between the highlight colour with its background and plain white. A click
 * turns the Toggle on and reports the stored index through the callback.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIQuestionOption : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler,IPointerClickHandler {

    public Text txtOption;
    public Image imgOnSelectedBg;

    public Color onSelectedColor;
    private int mIndex;
    private Action<int> ClickCallback;

    String[] options;

    public void Init(int index,string content,Action<int> callback)
    {
        // The prefix wraps by index: index 5 with 4 options uses options[1]. A null or empty
        // options array gives no prefix.
        txtOption.text = (options != null && options.Length > 0 ? options[index % options.Length] : string.Empty) + content;
        mIndex = index;
        // Clears any highlight left from earlier use of this option.
        OnOut();
        ClickCallback = callback;
        GetComponent<Toggle>().isOn = false;
    }

    private void OnValueChanged(bool isOn)
    {
        if (isOn)
        {
            OnSelected();
        }
    }

    public void OnOver()
    {
        txtOption.color = onSelectedColor;
        imgOnSelectedBg.gameObject.SetActive(true);
    }

    public void OnOut()
    {
        txtOption.color = Color.white;
        imgOnSelectedBg.gameObject.SetActive(false);
    }

    public void OnSelected()
    {
        // If Init has not supplied a callback, a selection has no effect.
        if (ClickCallback != null)
        {
            ClickCallback(mIndex);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        OnOver();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        OnOut();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        GetComponent<Toggle>().isOn = true;
        OnSelected();
    }
}
