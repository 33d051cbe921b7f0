using System;
using UnityEngine;

/// <summary>
/// The quiz on the headset: QuestionUtil shows each question the teacher sends here, ends the
/// round on the teacher's word, and registers the listener that sends an answer back (question
/// id, chosen option). The quiz screen itself (its option views) is not in this build, so a shown
/// question goes to the log.
/// </summary>
public class QuestionManager : MonoBehaviour
{
    public static QuestionManager Instance { get; private set; }

    private Action<long, int> answerListener;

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
        Debug.Log("Question " + quid + ": " + title + " A." + optionA + " B." + optionB + " C." + optionC + " D." + optionD);
    }

    public void ShowTimeOver()
    {
        Debug.Log("Question: time over");
    }
}
