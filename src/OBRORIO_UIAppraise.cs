/*
 * Collects the labels of the toggles that are switched on beneath this object and joins them into
 * one comma-separated string. On its first read, the Appraises getter builds a toggle array and a
 * parallel label array with one slot per direct child, and keeps both for later reads. Reading
 * Appraise calls RefreshSelectAppraise, which rebuilds SelectAppraise from the open toggles in
 * child order. The getter then joins that list.
 */
using OBRORIO;
using OBRORIO.NetWork;
using OBRORIO.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine;
using UnityEngine.UI;

public class OBRORIO_UIAppraise : MonoBehaviour
{
    private OBRORIO_Toggle[] appraises;
    private string[] AppraiseTexts;
    public OBRORIO_Toggle[] Appraises
    {
        get
        {
            // Built only once, so children added after the first read are not included;
            // AppraiseTexts uses the same indexes as appraises.
            if (appraises == null)
            {
                appraises = new OBRORIO_Toggle[transform.childCount];
                AppraiseTexts = new string[transform.childCount];
                for (int i = 0; i < appraises.Length; i++)
                {
                    OBRORIO_Toggle lesson = transform.GetChild(i).GetComponent<OBRORIO_Toggle>();
                    // A child without a toggle leaves a null slot, which RefreshSelectAppraise
                    // skips.
                    if (lesson)
                    {
                        appraises[i] = lesson;
                        Text text = lesson.transform.Find(OBRORIO_Path.UI_Record_AppraiseText).GetComponent<Text>();
                        if (text)
                        {
                            AppraiseTexts[i] = text.text;
                        }
                    }
                }
            }
            return appraises;
        }
        set
        {
            appraises = value;
        }
    }
    public List<string> SelectAppraise;
    private string appraise;
    /// <summary>
    /// Returns null when no toggle is open, because the result starts as null and nothing is
    /// appended. With labels A and B open, the loop yields A and then A,B.
    /// </summary>
    public string Appraise
    {
        get
        {
            RefreshSelectAppraise();
            appraise = null;
            for (int i = 0; i < SelectAppraise.Count; i++)
            {
                if (i == 0)
                {
                    appraise += SelectAppraise[i];
                    continue;
                }
                appraise += "," + SelectAppraise[i];
            }
            return appraise;
        }
    }
    private void RefreshSelectAppraise()
    {
        if (SelectAppraise == null)
        {
            SelectAppraise = new List<string>();
        }
        // Clearing before the loop means each read reflects only the toggles that are open at that
        // moment.
        SelectAppraise.Clear();
        for (int i = 0; i < Appraises.Length; i++)
        {
            if (Appraises[i] == null || Appraises[i].IsOpen == false) continue;
            SelectAppraise.Add(AppraiseTexts[i]);
        }
    }
}
