/*
 * Handles a learner's marking of one dot on the measuring strip. Each dot polls its own layer
 * every frame and acts only when it is on layer 8 while Lab3D.mouseState is 1. What a marking does
 * depends on phy_zenvano_001.instance.stepNum: step 2 picks a pair of green dots, step 3 picks one
 * red reference dot plus greens on either side of it, and step 4 first toggles six labelled red
 * dots and then picks green pairs around each of them in turn. Dots coordinate only through the
 * static greenDotNum and redDotNum counters, their own isGreen and isRed flags, and the position
 * arrays, offsets and flags on the game instance, so a change to one must be matched in the
 * others.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Dot on the measuring strip that the learner marks by clicking; its colour and flags depend on
/// the current step of phy_zenvano_001. All marking state lives in the dots themselves plus the shared
/// counters and position arrays on phy_zenvano_001.instance.
/// </summary>
public class phy_zenvano_001_Dot : MonoBehaviour
{
    /// <summary>
    /// Materials swapped onto mesh to show a dot's state: black for unmarked, red for a reference
    /// dot, green for a measured dot.
    /// </summary>
    public Material blackMat;
    public Material redMat;
    public Material greenMat;
    public MeshRenderer mesh;
    public bool isGreen;
    public bool isRed;
    /// <summary>
    /// Order in which this dot was turned green during step 2, 0 for the first and 1 for the
    /// second; -1 after Start or after a step 2 reset.
    /// </summary>
    public int beSelectedNum;
    /// <summary>
    /// Shared by every dot on the strip: how many dots are currently green and how many red. The
    /// Update paths raise and lower them alongside each dot's isGreen and isRed flags.
    /// </summary>
    public static int greenDotNum;
    public static int redDotNum;

    /// <summary>
    /// Caches the renderer that other dots use when they reset this dot's material, and clears this
    /// dot's flags. Zeroing the static counters here affects all dots, not just this one.
    /// </summary>
    private void Start()
    {
        mesh = GetComponent<MeshRenderer>();
        greenDotNum = 0;
        redDotNum = 0;
        isGreen = false;
        isRed = false;
        beSelectedNum = -1;
    }

    private void Update()
    {
        // Any dot that is not being marked this frame is put back on layer 0, so a layer-8 dot is
        // cleared whenever the mouse state is not 1.
        if (gameObject.layer != 8 || Lab3D.mouseState != 1)
        {
            gameObject.layer = 0;
            return;
        }

        phy_zenvano_001 game = phy_zenvano_001.instance;

        // Dots at a height of 0.05 or below are not marked at all. The marking is dropped, and
        // CloseJiShiQiTiShi is still called when the game's isStart flag is set.
        if (!(transform.position.y > 0.05f))
        {
            if (transform.position.y <= 0.05f)
            {
                if (game.isStart)
                {
                    game.CloseJiShiQiTiShi();
                }
                gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
            else
            {
                gameObject.layer = 0;
            }
            return;
        }

        // Every scan over the strip's dots walks game.dotTra's children in child order, so values
        // such as markIndex and the order written into redDotPosXStepFour follow that order.
        Transform dots = game.dotTra;

        // While isStart is set, the marking only calls CloseJiShiQiTiShi and changes no dot.
        if (game.isStart)
        {
            game.CloseJiShiQiTiShi();
        }
        else if (game.stepNum == 2)
        {
            // Step 2: marking a third dot while two are green clears both dots' colours, indices
            // and positions, so the new dot becomes the first of a fresh pair.
            if (greenDotNum == 2 && !isGreen)
            {
                greenDotNum = 0;
                for (int i = 0; i < dots.childCount; i++)
                {
                    phy_zenvano_001_Dot dot = dots.GetChild(i).GetComponent<phy_zenvano_001_Dot>();
                    if (dot.isGreen)
                    {
                        dot.isGreen = false;
                        dot.beSelectedNum = -1;
                        dot.mesh.material = blackMat;
                    }
                }
                game.greenDotPosX[0] = 0f;
                game.greenDotPosX[1] = 0f;
            }

            // greenDotPosX keeps the smaller x in slot 0, and 0 marks an empty slot. Example: a
            // first dot at x 0.3 fills slot 0; a second at 0.1 moves 0.3 to slot 1 and puts 0.1 in
            // slot 0.
            if (!isGreen)
            {
                mesh.material = greenMat;
                beSelectedNum = greenDotNum;
                greenDotNum++;
                isGreen = true;
                float posX = transform.localPosition.x;
                if (greenDotNum == 1)
                {
                    game.greenDotPosX[0] = posX;
                }
                else if (greenDotNum == 2)
                {
                    // Slot 1 is empty after a fresh first pick or after the right-hand dot of a
                    // pair was unmarked. Slot 0 is empty after the left-hand one was unmarked, and
                    // the branch below refills it.
                    if (game.greenDotPosX[1] == 0f)
                    {
                        if (game.greenDotPosX[0] < posX)
                        {
                            game.greenDotPosX[1] = posX;
                        }
                        else if (game.greenDotPosX[0] > posX)
                        {
                            game.greenDotPosX[1] = game.greenDotPosX[0];
                            game.greenDotPosX[0] = posX;
                        }
                    }
                    else if (game.greenDotPosX[0] == 0f)
                    {
                        if (game.greenDotPosX[1] > posX)
                        {
                            game.greenDotPosX[0] = posX;
                        }
                        else if (game.greenDotPosX[1] < posX)
                        {
                            game.greenDotPosX[0] = game.greenDotPosX[1];
                            game.greenDotPosX[1] = posX;
                        }
                    }
                }
            }
            else if (greenDotNum == 2)
            {
                // Unmarking one of two green dots: the loop finds the marked dot (still on layer
                // 8) and the other green one. The slot that is emptied depends on which child
                // index is lower, not on their x values.
                int selectedIndex = 0;
                int otherIndex = 0;
                for (int n = 0; n < dots.childCount; n++)
                {
                    if (dots.GetChild(n).GetComponent<phy_zenvano_001_Dot>().isGreen)
                    {
                        if (dots.GetChild(n).gameObject.layer == 8)
                        {
                            selectedIndex = n;
                        }
                        else
                        {
                            otherIndex = n;
                        }
                    }
                }
                mesh.material = blackMat;
                greenDotNum--;
                isGreen = false;
                if (selectedIndex < otherIndex)
                {
                    game.greenDotPosX[0] = 0f;
                }
                else
                {
                    game.greenDotPosX[1] = 0f;
                }
            }
            else
            {
                // Unmarking the only green dot empties both slots.
                mesh.material = blackMat;
                greenDotNum--;
                isGreen = false;
                game.greenDotPosX[0] = 0f;
                game.greenDotPosX[1] = 0f;
            }
        }
        else if (game.stepNum == 3)
        {
            // Step 3: the first marking places the single red reference dot and stores its x in
            // redDotPosX.
            if (redDotNum == 0)
            {
                // If the first or last child of this dot's parent is on layer 8, NoRightDot is
                // called and the marking is dropped before any counter changes.
                if (transform.parent.GetChild(0).gameObject.layer == 8 ||
                    transform.parent.GetChild(transform.parent.childCount - 1).gameObject.layer == 8)
                {
                    game.NoRightDot();
                    gameObject.layer = 0;
                    ShowLine.UseObj = null;
                    return;
                }
                mesh.material = redMat;
                redDotNum++;
                isRed = true;
                game.redDotPosX = transform.localPosition.x;
            }
            else if (redDotNum == 1)
            {
                // Marking the red dot again clears every green and red dot and all stored
                // positions, which restarts step 3.
                if (isRed)
                {
                    greenDotNum = 0;
                    redDotNum = 0;
                    for (int w = 0; w < dots.childCount; w++)
                    {
                        phy_zenvano_001_Dot dot = dots.GetChild(w).GetComponent<phy_zenvano_001_Dot>();
                        if (dot.isGreen)
                        {
                            dot.isGreen = false;
                            dot.mesh.material = blackMat;
                        }
                        else if (dot.isRed)
                        {
                            dot.isRed = false;
                            dot.mesh.material = blackMat;
                        }
                    }
                    game.greenDotPosX[0] = 0f;
                    game.greenDotPosX[1] = 0f;
                    game.redDotPosX = 0f;
                }
                else if (isGreen)
                {
                    // Unmarking a green dot when two are green keeps the survivor in slot 0. If
                    // slot 0 held this dot's x, slot 1's value moves down into it.
                    mesh.material = blackMat;
                    if (greenDotNum == 2)
                    {
                        greenDotNum--;
                        isGreen = false;
                        if (game.greenDotPosX[0] == transform.localPosition.x)
                        {
                            game.greenDotPosX[0] = game.greenDotPosX[1];
                            game.greenDotPosX[1] = 0f;
                        }
                        else if (game.greenDotPosX[1] == transform.localPosition.x)
                        {
                            game.greenDotPosX[1] = 0f;
                        }
                    }
                    else
                    {
                        greenDotNum--;
                        isGreen = false;
                        game.greenDotPosX[0] = 0f;
                        game.greenDotPosX[1] = 0f;
                    }
                }
                else if (greenDotNum < 2)
                {
                    if (greenDotNum == 0)
                    {
                        mesh.material = greenMat;
                        greenDotNum++;
                        isGreen = true;
                        game.greenDotPosX[0] = transform.localPosition.x;
                    }
                    else if (greenDotNum == 1)
                    {
                        // The second green dot has to lie on the other side of the red dot from
                        // the first; a dot on the same side calls SelectTwoSide and is not marked.
                        // Example: with red at 0.2 and the first green at 0.5, a dot at 0.4 is
                        // refused and a dot at 0.1 becomes green in slot 1. If the red x equals
                        // the first green's x, neither branch runs and nothing is added.
                        bool addSecondDot = false;
                        if (game.redDotPosX < game.greenDotPosX[0])
                        {
                            if (transform.localPosition.x > game.redDotPosX)
                            {
                                game.SelectTwoSide();
                            }
                            else
                            {
                                addSecondDot = true;
                            }
                        }
                        else if (game.redDotPosX > game.greenDotPosX[0])
                        {
                            if (transform.localPosition.x < game.redDotPosX)
                            {
                                game.SelectTwoSide();
                            }
                            else
                            {
                                addSecondDot = true;
                            }
                        }

                        if (addSecondDot)
                        {
                            mesh.material = greenMat;
                            greenDotNum++;
                            isGreen = true;
                            game.greenDotPosX[1] = transform.localPosition.x;
                        }
                    }
                }
                else if (greenDotNum == 2)
                {
                    // With the red dot and two greens in place, marking another dot (end dots
                    // excepted) clears everything and makes this dot the new red reference.
                    if (transform.parent.GetChild(0).gameObject.layer == 8 ||
                        transform.parent.GetChild(transform.parent.childCount - 1).gameObject.layer == 8)
                    {
                        game.NoRightDot();
                        ShowLine.UseObj = null;
                        gameObject.layer = 0;
                        return;
                    }
                    greenDotNum = 0;
                    redDotNum = 0;
                    for (int u = 0; u < dots.childCount; u++)
                    {
                        phy_zenvano_001_Dot dot = dots.GetChild(u).GetComponent<phy_zenvano_001_Dot>();
                        if (dot.isGreen)
                        {
                            dot.isGreen = false;
                            dot.mesh.material = blackMat;
                        }
                        else if (dot.isRed)
                        {
                            dot.isRed = false;
                            dot.mesh.material = blackMat;
                        }
                    }
                    game.greenDotPosX[0] = 0f;
                    game.greenDotPosX[1] = 0f;
                    game.redDotPosX = 0f;
                    mesh.material = redMat;
                    redDotNum++;
                    isRed = true;
                    game.redDotPosX = transform.localPosition.x;
                }
            }
        }
        else if (game.stepNum == 4)
        {
            // Step 4, first phase: dots are toggled red until six are chosen, and each red dot
            // shows its label child.
            if (game.isChooseWeiZhiDian && redDotNum < 6)
            {
                if (transform.parent.GetChild(0).gameObject.layer == 8 ||
                    transform.parent.GetChild(transform.parent.childCount - 1).gameObject.layer == 8)
                {
                    game.NoRightDot();
                    gameObject.layer = 0;
                    ShowLine.UseObj = null;
                    return;
                }

                // Unmarking a red dot hides its label and renumbers the visible labels 0, 1, 2 in
                // child order. It then returns early, having already reset the layer and
                // ShowLine.UseObj itself.
                if (isRed)
                {
                    isRed = false;
                    mesh.material = blackMat;
                    redDotNum--;
                    gameObject.layer = 0;
                    transform.GetChild(0).gameObject.SetActive(false);
                    ShowLine.UseObj = null;
                    int label = 0;
                    for (int z = 0; z < dots.childCount; z++)
                    {
                        if (dots.GetChild(z).GetChild(0).gameObject.activeSelf)
                        {
                            dots.GetChild(z).GetChild(0).GetChild(0).GetComponent<TextMesh>().text = label.ToString();
                            label++;
                        }
                    }
                    return;
                }

                mesh.material = redMat;
                redDotNum++;
                isRed = true;
                transform.GetChild(0).gameObject.SetActive(true);
                // The sixth red dot ends this phase. The flags switch to choosing measuring dots,
                // and the six red x values are copied into redDotPosXStepFour in child order, the
                // same order the labels are numbered in.
                if (redDotNum == 6)
                {
                    game.isChooseWeiZhiDian = false;
                    game.isChooseCeLiangDian = true;
                    int redIndex = 0;
                    for (int i = 0; i < dots.childCount; i++)
                    {
                        if (dots.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isRed)
                        {
                            game.redDotPosXStepFour[redIndex] = dots.GetChild(i).localPosition.x;
                            redIndex++;
                        }
                    }
                }

                // Labels are renumbered after each new red dot, so a dot added between existing
                // ones shifts the later numbers up by one.
                int number = 0;
                for (int i = 0; i < dots.childCount; i++)
                {
                    if (dots.GetChild(i).GetChild(0).gameObject.activeSelf)
                    {
                        dots.GetChild(i).GetChild(0).GetChild(0).GetComponent<TextMesh>().text = number.ToString();
                        number++;
                    }
                }
            }
            else if (game.isChooseCeLiangDian)
            {
                // Second phase: clickedIndex is the first child on layer 8, and markIndex is the
                // child carrying label weiZhiDianNum, the red dot currently being measured around.
                // markIndex stays -1 once weiZhiDianNum passes the last label.
                int markIndex = -1;
                int clickedIndex = -1;
                for (int i = 0; i < dots.childCount; i++)
                {
                    if (dots.GetChild(i).gameObject.layer == 8)
                    {
                        clickedIndex = i;
                        break;
                    }
                }

                int activeCount = 0;
                for (int i = 0; i < dots.childCount; i++)
                {
                    if (dots.GetChild(i).GetChild(0).gameObject.activeSelf)
                    {
                        if (activeCount == game.weiZhiDianNum)
                        {
                            markIndex = i;
                        }
                        activeCount++;
                    }
                }

                // Marking the current labelled dot itself while it is not green is ignored.
                if (markIndex != -1 &&
                    dots.GetChild(markIndex).gameObject.layer == 8 &&
                    !dots.GetChild(markIndex).GetComponent<phy_zenvano_001_Dot>().isGreen)
                {
                    gameObject.layer = 0;
                    ShowLine.UseObj = null;
                    return;
                }

                // A new dot more than two children away from the labelled dot is refused with
                // NearJiShuDianTiShi. Example: markIndex 5 and clickedIndex 8 give a distance of
                // 3, so the dot is refused; clickedIndex 7 would be accepted.
                if (Mathf.Abs(markIndex - clickedIndex) > 2 && !isGreen)
                {
                    game.NearJiShuDianTiShi();
                    gameObject.layer = 0;
                    ShowLine.UseObj = null;
                    return;
                }

                // offset is the signed child distance from the labelled dot. It is stored in
                // ceLiangDianOffset[1] when zero or positive and in slot 0 when negative; for
                // markIndex 5 and clickedIndex 3 it is -2, stored in slot 0.
                int offset = clickedIndex - markIndex;

                if (greenDotNum == 0)
                {
                    mesh.material = greenMat;
                    greenDotNum++;
                    isGreen = true;
                    game.greenDotPosX[0] = transform.localPosition.x;
                    game.ceLiangDianOffset[offset >= 0 ? 1 : 0] = offset;
                }
                else if (greenDotNum == 1)
                {
                    if (!isGreen)
                    {
                        // As in step 3, the second green dot must lie on the opposite side of the
                        // labelled dot's stored x from the first green.
                        float markPosX = game.redDotPosXStepFour[game.weiZhiDianNum];
                        bool addSecondDot = false;
                        if (markPosX < game.greenDotPosX[0])
                        {
                            if (transform.localPosition.x > markPosX)
                            {
                                game.SelectTwoSide();
                            }
                            else
                            {
                                addSecondDot = true;
                            }
                        }
                        else if (markPosX > game.greenDotPosX[0])
                        {
                            if (transform.localPosition.x < markPosX)
                            {
                                game.SelectTwoSide();
                            }
                            else
                            {
                                addSecondDot = true;
                            }
                        }

                        if (addSecondDot)
                        {
                            mesh.material = greenMat;
                            greenDotNum++;
                            isGreen = true;
                            game.greenDotPosX[1] = transform.localPosition.x;
                            game.ceLiangDianOffset[offset >= 0 ? 1 : 0] = offset;
                            // Completing a pair moves on to the next labelled dot and places
                            // gangChi at the lowest-index green dot plus the game's configured
                            // offsets.
                            game.weiZhiDianNum++;
                            int firstGreen = -1;
                            for (int i = 0; i < dots.childCount; i++)
                            {
                                if (dots.GetChild(i).GetComponent<phy_zenvano_001_Dot>().isGreen)
                                {
                                    firstGreen = i;
                                    break;
                                }
                            }
                            game.gangChi.position = dots.GetChild(firstGreen).position + new Vector3(game.gangChiOffsetX, game.gangChiOffsetY, game.gangChiOffsetZ);
                        }
                    }
                    else
                    {
                        // Unmarking a lone green dot gives it back the red look if it is also a
                        // reference dot, and empties slot 0.
                        mesh.material = isRed ? redMat : blackMat;
                        greenDotNum--;
                        isGreen = false;
                        game.greenDotPosX[0] = 0f;
                    }
                }
                else if (greenDotNum == 2)
                {
                    if (!isGreen)
                    {
                        // With a pair done, a new dot is accepted only once the table row for
                        // weiZhiDianNum has text in its cell; otherwise RecordDataTiShi is shown.
                        // weiZhiDianNum was already advanced when the pair was completed, and the
                        // row sits under child 4 of the biao1 child found by name.
                        Transform table = game.biao1.transform.Find(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226510));
                        if (table.GetChild(4).GetChild(game.weiZhiDianNum).GetChild(0).GetChild(1).GetComponent<Text>().text == string.Empty)
                        {
                            game.RecordDataTiShi();
                            gameObject.layer = 0;
                            ShowLine.UseObj = null;
                            return;
                        }
                        // Accepting the new dot clears the old pair, restoring red or black per
                        // dot. This dot then starts a new pair as the single green, with its
                        // offset measured from the newly current labelled dot.
                        for (int i = 0; i < dots.childCount; i++)
                        {
                            phy_zenvano_001_Dot dot = dots.GetChild(i).GetComponent<phy_zenvano_001_Dot>();
                            if (dot.isGreen)
                            {
                                dot.isGreen = false;
                                dot.mesh.material = dot.isRed ? dot.redMat : dot.blackMat;
                            }
                        }
                        mesh.material = greenMat;
                        greenDotNum = 1;
                        isGreen = true;
                        game.greenDotPosX[0] = transform.localPosition.x;
                        game.ceLiangDianOffset[offset >= 0 ? 1 : 0] = offset;
                    }
                    else
                    {
                        // Unmarking one dot of a completed pair steps weiZhiDianNum back, so the
                        // pair is redone around the same labelled dot. The remaining green's x is
                        // kept in slot 0.
                        game.weiZhiDianNum--;
                        mesh.material = isRed ? redMat : blackMat;
                        greenDotNum--;
                        isGreen = false;
                        if (game.greenDotPosX[0] == transform.localPosition.x)
                        {
                            game.greenDotPosX[0] = game.greenDotPosX[1];
                            game.greenDotPosX[1] = 0f;
                        }
                        else if (game.greenDotPosX[1] == transform.localPosition.x)
                        {
                            game.greenDotPosX[1] = 0f;
                        }
                    }
                }
            }
        }

        // Every path that reaches here, like the early returns, puts the layer back to 0. The
        // check at the top then fails on the next frame, so each marking is handled only once.
        gameObject.layer = 0;
        ShowLine.UseObj = null;
    }
}
