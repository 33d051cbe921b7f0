using System;
using UnityEngine;

/// <summary>
/// The quiz on the headset (QuestionManagerS in the quiz screen's scripts): QuestionUtil shows
/// each question the teacher sends here, ends the round on the teacher's word, and registers the
/// listener that sends an answer back (question id, chosen option). A picked option view
/// (QuestionItemView, its selfId the option) answers the shown question. While the headset is
/// off (the pause view is up) picks are not taken.
/// </summary>
public class QuestionManager : MonoBehaviour
{
    public static QuestionManager Instance { get; private set; }

    private Action<long, int> answerListener;
    private long quid;
    private bool showing;
    private bool pickedOff;
    private QuestionItemView chosen;

    void Awake()
    {
        Instance = this;
    }

    public void RegisterListener(Action<long, int> listener)
    {
        answerListener = listener;
    }

    public void ShowQuestion(long quid, string title, string optionA, string optionB, string optionC, string optionD, int rightOption)
    {
        this.quid = quid;
        showing = true;
        chosen = null;
        Debug.Log("Question " + quid + ": " + title + " A." + optionA + " B." + optionB + " C." + optionC + " D." + optionD);
    }

    public void ShowTimeOver()
    {
        showing = false;
        Debug.Log("Question: time over");
    }

    public void OnChoseItem(QuestionItemView item)
    {
        if (!showing || pickedOff)
        {
            return;
        }
        if (chosen != null)
        {
            chosen.SetNormalState();
        }
        chosen = item;
        item.SetChoseState();
        showing = false;
        if (answerListener != null)
        {
            answerListener(quid, item.selfId);
        }
    }

    public void OnPickoffOrOn(bool isPickedOff)
    {
        pickedOff = isPickedOff;
    }
}
