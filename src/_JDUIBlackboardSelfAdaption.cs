/*
 * Re-wraps a UI Text's content by estimated width and keeps a sibling copy of the text object
 * beside it. Start sets the text box width. Unless a sibling with the copy's name already exists,
 * Start then creates that copy under the same parent, removes this component from it and clears
 * its text. Update keeps the copy's y in step with the original. Whenever the text changes or Y is
 * released, Update runs ChangeText, which splits the text into lines, measures them with
 * CalculateNumberSpace, breaks over-long lines and writes the result back. Numbering state carries
 * from each line to the next, so lines must be processed in order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _JDUIBlackboardSelfAdaption : MonoBehaviour {
    /// <summary>
    /// Last text that ChangeText handled; Update compares tx.text against it to detect edits.
    /// </summary>
    string textNote;
    Text tx;
    /// <summary>
    /// Line limit in full-width characters; widths are compared against lineMaxCount * 2 half-width
    /// units.
    /// </summary>
    int lineMaxCount;
    GameObject textNoteClone;
    RectTransform cloneRectTra;
    RectTransform rectTra;
    Text cloneTx;
    /// <summary>
    /// True while the previous processed line began with a numbered prefix; carried from line to
    /// line within one ChangeText call.
    /// </summary>
    bool isSuoJin;
    /// <summary>
    /// Prefix length (2 or 3) of the active numbered run, which is also the indent width for
    /// wrapped continuation lines; 0 when no run is active.
    /// </summary>
    int suoJinNum;
    void Start() {
        tx = this.GetComponent<Text>();
        tx.GetComponent<RectTransform>().sizeDelta = new Vector2(456, tx.GetComponent<RectTransform>().sizeDelta.y);
        rectTra = this.GetComponent<RectTransform>();
        // One copy per parent: if a sibling with the copy's name exists, this instance disables
        // itself and returns before the copy fields are set, so Update never runs without them.
        if (this.transform.parent.Find("需特殊处理Clone")) {
            enabled = false;
            return;
        }
        textNoteClone = Instantiate(this.gameObject, this.transform.parent);
        textNoteClone.name = "需特殊处理Clone";
        textNoteClone.transform.position = this.transform.position;
        // DestroyImmediate removes this component from the copy before the copy's Start can run,
        // so the copy does not create a copy of its own.
        DestroyImmediate(textNoteClone.GetComponent<_JDUIBlackboardSelfAdaption>());
        cloneRectTra = textNoteClone.GetComponent<RectTransform>();
        // The copy keeps a fixed x of 1.27 and the original's y; Update reapplies this every frame
        // so the copy follows vertical movement.
        cloneRectTra.anchoredPosition = new Vector2(1.27f, rectTra.anchoredPosition.y);
        cloneTx = textNoteClone.GetComponent<Text>();
        cloneTx.text = string.Empty;
    }
    void Update() {
        cloneRectTra.anchoredPosition = new Vector2(1.27f, rectTra.anchoredPosition.y);
        // Comparing with the cached text makes the rewrap run once per change; releasing Y forces
        // a rerun without an edit.
        if (tx.text != textNote || Input.GetKeyUp(KeyCode.Y)) {
            textNote = tx.text;
            ChangeText();
        }
    }
    public void ChangeText() {
        string[] text = textNote.Split(new char[] { '\n' });
        cloneTx.text = string.Empty;
        isSuoJin = false;
        suoJinNum = 0;

        for (int i = 0; i < text.Length; i++) {
            char[] chars = text[i].ToCharArray();
            float numberSpace = CalculateNumberSpace(chars);
            int numberHead = 0;
            int chineseHead = 0;
            // Width estimate: each char counts 2 units, minus numberSpace (1 per half-width char).
            // Example: 'ab中' gives 3*2 - 2 = 4 units.
            if (text[i].Length * 2 - numberSpace <= lineMaxCount * 2) {
                if (suoJinNum == 2) {
                    text[i] = text[i].Insert(0, string.Empty);
                } else if (suoJinNum == 3) {
                    text[i] = text[i].Insert(0, string.Empty);
                }
                // Scans the first three chars for a list prefix. numberHead counts a digit 1-9 or
                // lowercase letter at position 0, then '.' or a digit, then a '.' only while
                // suoJinNum is 2. chineseHead counts one of ten listed code points at position 0
                // followed by code point 12289.
                for (int j = 0; j < chars.Length; j++) {
                    char ch = chars[j];
                    if (j == 0 && (ch >= '1' && ch <= '9' || ch >= 'a' && ch <= 'z')) {
                        numberHead++;
                    } else if (j == 1 && (ch == '.' || ch >= '0' && ch <= '9')) {
                        numberHead++;
                    } else if (j == 2 && ch == '.' && suoJinNum == 2) {
                        numberHead++;
                    }
                    if (j == 0 && (ch == 19968 || ch == 20108 || ch == 19977 || ch == 22235 || ch == 20116
                        || ch == 20845 || ch == 19971 || ch == 20843 || ch == 20061 || ch == 21313)) {
                        chineseHead++;
                    } else if (j == 1 && ch == 12289) {
                        chineseHead++;
                    }
                    // The decision is made at the third char, so a line shorter than three chars
                    // leaves isSuoJin and suoJinNum unchanged. Example: '1.ab' sets suoJinNum to
                    // 2; a following '2.cd' finds isSuoJin set, loses its first 2 chars and
                    // becomes 'cd'.
                    if (j == 2) {
                        if (chineseHead == 2 && isSuoJin) {
                            text[i] = text[i].Remove(0, chineseHead);
                        }
                        if (numberHead <= 1) {
                            isSuoJin = false;
                            suoJinNum = 0;
                        } else {
                            if (isSuoJin) {
                                text[i] = text[i].Remove(0, suoJinNum);
                            }
                            isSuoJin = true;
                            suoJinNum = numberHead;
                        }
                    }
                }
                // Re-measured after any prefix removal; if over the limit, i-- cancels the loop
                // increment so the line is handled again with freshly taken chars.
                if (text[i].Length * 2 - numberSpace > lineMaxCount * 2) {
                    i--;
                } else {
                    cloneTx.text += string.Empty;
                }
            } else {
                // For a line that is too wide, text[i] is rebuilt char by char while lineLength
                // tracks the current visual line's width in half-width units. lineLength starts at
                // 2 or 3 after a numbered run, so the continuation begins after the indent.
                float lineLength = 0f;
                if (suoJinNum == 2) {
                    text[i] = string.Empty;
                    lineLength = 2f;
                } else if (suoJinNum == 3) {
                    text[i] = string.Empty;
                    lineLength = 3f;
                } else {
                    text[i] = string.Empty;
                }
                for (int j = 0; j < chars.Length; j++) {
                    char ch = chars[j];
                    if (j == 0 && (ch >= '1' && ch <= '9' || ch >= 'a' && ch <= 'z')) {
                        numberHead++;
                    } else if (j == 1 && (ch == '.' || ch >= '0' && ch <= '9')) {
                        numberHead++;
                    } else if (j == 2 && ch == '.' && numberHead == 2) {
                        numberHead++;
                    }
                    if (j == 0 && (ch == 19968 || ch == 20108 || ch == 19977 || ch == 22235 || ch == 20116
                        || ch == 20845 || ch == 19971 || ch == 20843 || ch == 20061 || ch == 21313)) {
                        chineseHead++;
                    } else if (j == 1 && ch == 12289) {
                        chineseHead++;
                    }
                    if (j == 2) {
                        // An unnumbered line that follows a numbered one takes the run's prefix
                        // length as numberHead, so its own wraps indent like the item it
                        // continues.
                        if (numberHead <= 1) {
                            if (isSuoJin) {
                                numberHead = suoJinNum;
                            }
                            isSuoJin = false;
                            suoJinNum = 0;
                        } else {
                            // Continuing a run removes the prefix already copied into text[i] and
                            // lowers lineLength by the same count.
                            if (isSuoJin) {
                                text[i] = text[i].Remove(0, Mathf.Min(suoJinNum, text[i].Length));
                                lineLength -= suoJinNum;
                            }
                            isSuoJin = true;
                            suoJinNum = numberHead;
                        }
                        // By the third char, the two prefix chars have already been appended, so
                        // removing two chars drops exactly that prefix.
                        if (chineseHead == 2) {
                            text[i] = text[i].Remove(0, chineseHead);
                        }
                    }
                    // Half-width chars add 1 unit and code point 8710 adds 1.5; any other char not
                    // caught by the punctuation case adds 2.
                    bool isHalfWidth = ch >= '0' && ch <= '9'
                        || ch >= 'a' && ch <= 'z'
                        || ch >= 'A' && ch <= 'Z'
                        || ch >= 8320 && ch <= 8329
                        || ch == 186 || ch == 185 || ch == 178 || ch == 179
                        || ch >= 8308 && ch <= 8315
                        || ch == ' ' || ch == '.' || ch == ',' || ch == '(' || ch == ')'
                        || ch == '%' || ch == '_' || ch == '|' || ch == '!' || ch == 8710
                        || ch == '-' || ch == '+' || ch == '*' || ch == '/' || ch == '=' || ch == '~';
                    bool isFullWidthPunctuation = ch == 65292 || ch == 12290 || ch == 12289
                        || ch == 65307 || ch == 65306 || ch == 65311;
                    if (isHalfWidth) {
                        if (ch == 8710) {
                            lineLength += 1.5f;
                        } else {
                            lineLength++;
                        }
                    } else if (isFullWidthPunctuation && (lineLength == 0f
                        || numberHead == 2 && lineLength == 2f
                        || numberHead == 3 && lineLength == 3f
                        || lineLength == 35f)) {
                        // Full-width punctuation is diverted from text[i] when it would open a
                        // visual line (width 0, or exactly at a 2- or 3-unit indent) or would land
                        // at exactly 35 units. At 35 it is appended to the copy's text; otherwise
                        // it replaces the copy's last char. The continue skips width accounting
                        // for it.
                        if (lineLength == 35f) {
                            cloneTx.text += ch;
                        } else {
                            string cloneText = cloneTx.text;
                            if (cloneText.Length > 0) {
                                cloneText = cloneText.Remove(cloneText.Length - 1);
                            }
                            cloneTx.text = cloneText;
                            cloneTx.text += ch + string.Empty;
                        }
                        continue;
                    } else {
                        lineLength += 2f;
                    }

                    // When the char fits it is appended. Filling the line exactly starts a new
                    // visual line, and lineLength resets to the indent (2 for numberHead 2, 3 for
                    // 3, else 0). The exception is when the only remaining char is closing
                    // punctuation: lineLength then resets to 0 so the mark stays on this line.
                    if (lineLength <= lineMaxCount * 2) {
                        text[i] += ch;
                        if (lineLength == lineMaxCount * 2 && j != chars.Length - 1) {
                            char lastChar = chars[chars.Length - 1];
                            if (j + 1 == chars.Length - 1 && (lastChar == ',' || lastChar == 12290 || lastChar == 12289
                                || lastChar == 65307 || lastChar == 65306 || lastChar == '.' || lastChar == 65311)) {
                                lineLength = 0f;
                                cloneTx.text += string.Empty;
                            } else if (numberHead == 2) {
                                text[i] += string.Empty;
                                lineLength = 2f;
                                cloneTx.text += string.Empty;
                            } else if (numberHead == 3) {
                                text[i] += string.Empty;
                                lineLength = 3f;
                                cloneTx.text += string.Empty;
                            } else {
                                text[i] += string.Empty;
                                lineLength = 0f;
                                cloneTx.text += string.Empty;
                            }
                        }
                    } else {
                        // On overflow the char still goes into text[i], but it counts as the first
                        // 2-unit char of a new visual line after the indent, so lineLength becomes
                        // 4, 5 or 2. Example: with limit 20 and numberHead 2, a full-width char at
                        // 19 units would reach 21, so lineLength becomes 4.
                        if (numberHead == 2) {
                            text[i] += string.Empty + ch;
                            lineLength = 4f;
                        } else if (numberHead == 3) {
                            text[i] += string.Empty + ch;
                            lineLength = 5f;
                        } else {
                            text[i] += string.Empty + ch;
                            lineLength = 2f;
                        }
                        cloneTx.text += string.Empty;
                    }
                    if (j == chars.Length - 1) {
                        cloneTx.text += string.Empty;
                    }
                }
            }
        }

        // Rejoins the lines into textNote before assigning tx.text, so the two match and Update
        // does not rerun on the next frame.
        textNote = string.Empty;
        for (int i = 0; i < text.Length; i++) {
            textNote += text[i];
            if (i != text.Length - 1) {
                textNote += string.Empty;
            }
        }
        tx.text = textNote;
    }
    /// <summary>
    /// Returns the half-width units to subtract from the 2-per-char estimate. A digit, Latin
    /// letter, listed sub- or superscript code point or listed ASCII symbol counts 1, code point
    /// 8710 counts 1.5, and anything else counts 0. Example: 'a1中' gives 2. The argument must be a
    /// char[], since each as-cast yields null for any other type.
    /// </summary>
    static float CalculateNumberSpace(System.Object tmpChar) {
        float contentSizeDeltaX2 = 0;
        for (int k = 0; k < (tmpChar as char[]).Length; k++) {
            if ((tmpChar as char[])[k] >= '0' && (tmpChar as char[])[k] <= '9'
            || (tmpChar as char[])[k] >= 'a' && (tmpChar as char[])[k] <= 'z'
            || (tmpChar as char[])[k] >= 'A' && (tmpChar as char[])[k] <= 'Z'

            || (tmpChar as char[])[k] == 8320 || (tmpChar as char[])[k] == 8321 || (tmpChar as char[])[k] == 8322
            || (tmpChar as char[])[k] == 8323 || (tmpChar as char[])[k] == 8324 || (tmpChar as char[])[k] == 8325
            || (tmpChar as char[])[k] == 8326 || (tmpChar as char[])[k] == 8327 || (tmpChar as char[])[k] == 8328
            || (tmpChar as char[])[k] == 8329

            || (tmpChar as char[])[k] == 186 || (tmpChar as char[])[k] == 185
            || (tmpChar as char[])[k] == 178 || (tmpChar as char[])[k] == 179

            || (tmpChar as char[])[k] == 8308 || (tmpChar as char[])[k] == 8309 || (tmpChar as char[])[k] == 8310
            || (tmpChar as char[])[k] == 8311 || (tmpChar as char[])[k] == 8312 || (tmpChar as char[])[k] == 8313
            || (tmpChar as char[])[k] == 8314 || (tmpChar as char[])[k] == 8315

            || (tmpChar as char[])[k] == ' ' || (tmpChar as char[])[k] == '.'
            || (tmpChar as char[])[k] == ',' || (tmpChar as char[])[k] == '('
            || (tmpChar as char[])[k] == ')' || (tmpChar as char[])[k] == '_'
            || (tmpChar as char[])[k] == '|' || (tmpChar as char[])[k] == '!'
            || (tmpChar as char[])[k] == 8710 || (tmpChar as char[])[k] == '-'
            || (tmpChar as char[])[k] == '+' || (tmpChar as char[])[k] == '*'
            || (tmpChar as char[])[k] == '/' || (tmpChar as char[])[k] == '=') {
                if ((tmpChar as char[])[k] == 8710) {
                    contentSizeDeltaX2 += 1.5f;
                } else {
                    contentSizeDeltaX2++;
                }
            }
        }
        return contentSizeDeltaX2;
    }
}
