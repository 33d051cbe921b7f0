using System.IO;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Xunit;

namespace Tests.Misc
{
    [Collection("Unity")]
    public class DrawingBoardTests
    {
        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        // The board under the main canvas with its toolbar, paint layer, pointer images and the
        // dot and segment pieces that strokes are built from.
        static PanelForDrawingBoard_S Board(out GameObject paint, out GameObject sub)
        {
            Engine.Reset();
            var canvas = new GameObject("CanvasMain", typeof(RectTransform));
            ((RectTransform)canvas.transform).sizeDelta = new Vector2(1920f, 1080f);
            var boardGo = Child(canvas, "PanelForDrawingBoard");
            foreach (var name in new[] { "ButtonSize1", "ButtonSize2", "ButtonSize3", "ButtonShiXian", "ButtonXuXian",
                "ButtonZong", "ButtonHuang", "ButtonQing", "ButtonLv", "ButtonZi", "ButtonZhi", "ButtonHei", "ButtonBai",
                "ButtonField", "ButtonPen", "ButtonRubber", "ButtonTextAdd", "ButtonDeleteText", "ButtonUndo", "ButtonSave" })
                Child(boardGo, name).AddComponent<Button>();
            var teal = new Color(0f, 0.6f, 0.6f);
            Child(boardGo, "ImageColorButton3").AddComponent<Image>().color = teal;
            Child(boardGo, "ImageQing").AddComponent<Image>().color = teal;
            paint = Child(boardGo, "PanelForDrawingBoard_Paint");
            paint.AddComponent<Image>();
            sub = Child(boardGo, "PanelSubButtons");
            Child(sub, "ButtonClear").AddComponent<Button>();
            Child(sub, "ButtonDelete");
            var pen = Child(paint, "ImagePen");
            pen.SetActive(false);
            var board = boardGo.AddComponent<PanelForDrawingBoard_S>();
            board.gmePanelForDrawingBoard_Paint = paint;
            board.gmePanellSubButtons = sub;
            board.gmeImageArrow = Child(boardGo, "ImageArrow");
            board.gmeBottom = Child(boardGo, "Bottom");
            board.gmeImagePen = pen;
            board.gmeImageRubber = Child(paint, "ImageRubber");
            board.gmeImageText = Child(paint, "ImageText");
            board.gmeForTrans = Child(paint, "ForTrans");
            board.gmeImageBaseDot = Child(boardGo, "ImageBaseDot");
            board.gmeImageBaseFull = Child(boardGo, "ImageBaseFull");
            board.gmeImageBaseDot.AddComponent<Image>();
            board.gmeImageBaseFull.AddComponent<Image>();
            board.gmeImageBaseDot.SetActive(false);
            board.gmeImageBaseFull.SetActive(false);
            return board;
        }

        [Fact]
        public void TheToolbarShowsTheChosenInkAndAPressOnTheBoardWithThePenIsClearedAway()
        {
            var board = Board(out GameObject paint, out GameObject sub);
            GameObject boardGo = board.gameObject, pen = board.gmeImagePen;
            var teal = new Color(0f, 0.6f, 0.6f);
            Color Normal(string name) => Lab3D.GetChildGameObjectByName(boardGo, name).GetComponent<Button>().colors.normalColor;
            var grey = new Color(0.5f, 0.5f, 0.5f);

            Engine.Run(1);                       // Start sets up the toolbars and hides the board
            Assert.Same(board, PanelForDrawingBoard_S.Instance);
            Assert.False(boardGo.activeSelf);
            board.OnClick_CanvasMain();          // the main canvas's board button opens it
            Assert.True(boardGo.activeSelf && paint.activeSelf);

            board.OnButtonColor3Click();
            board.OnButtonSize3Click();
            board.OnButtonXuXianClick();
            Assert.Equal(new Color(0.4f, 0.4f, 0.4f), Normal("ButtonQing"));
            Assert.Equal(new Color(30 / 255f, 30 / 255f, 30 / 255f), Normal("ButtonZong"));
            Assert.Equal(teal, Normal("ButtonSize3"));
            Assert.Equal(grey, Normal("ButtonSize1"));
            Assert.Equal(teal, Normal("ButtonXuXian"));
            Assert.Equal(grey, Normal("ButtonShiXian"));

            // The pen makes the paint layer take the pointer and shows the pen in place of the cursor.
            board.OnButtonPenClick();
            Assert.True(paint.GetComponent<Image>().raycastTarget);
            board.OnPanelForDrawingBoard_Paint_Enter();
            Assert.True(pen.activeSelf);
            Assert.False(Cursor.visible);
            board.OnPanelForDrawingBoard_Paint_Exit();
            Assert.False(pen.activeSelf);
            Assert.True(Cursor.visible);

            Lab3D.mouseX = 900f; Lab3D.mouseY = 500f;
            board.OnPanelForDrawingBoardMouseDown();
            Assert.True(Lab3D.isMouseCtrlButton);
            Engine.Run(2);
            board.OnPanelForDrawingBoardMouseUp();
            board.OnButtonDeleteClick();         // clearing walks every stroke on the board
            board.OnButtonUndoClick();
            Assert.Empty(Engine.Exceptions);
            Assert.False(sub.activeSelf);

            board.OnClick_CanvasMain();          // closing puts the mouse tool back and hides the board
            Assert.False(paint.GetComponent<Image>().raycastTarget);
            Assert.False(boardGo.activeSelf || paint.activeSelf);
            Lab3D.isMouseCtrlButton = false; Lab3D.mouseX = Lab3D.mouseY = 0f;
        }

        static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f, 1f);

        static Color MainButton(PanelForDrawingBoard_S board, string name) =>
            Lab3D.GetChildGameObjectByName(board.gameObject, name).GetComponent<Button>().colors.normalColor;

        static void Stroke(PanelForDrawingBoard_S board)
        {
            Lab3D.mouseX = 900f; Lab3D.mouseY = 500f;
            board.OnPanelForDrawingBoardMouseDown();
            Engine.Run(1);
            Lab3D.mouseX = 950f;
            Engine.Run(1);
            board.OnPanelForDrawingBoardMouseUp();
        }

        [Fact]
        public void APenStrokeIsDrawnUndoneAndRubbedOutAndEachToolLightsItsButton()
        {
            var board = Board(out GameObject paint, out GameObject sub);
            try
            {
                Engine.Run(1);
                board.OnClick_CanvasMain();
                board.OnButtonShiXianClick();
                board.OnButtonPenClick();
                Assert.NotEqual(Grey, MainButton(board, "ButtonPen"));   // the chosen tool's button lights
                Stroke(board);
                Transform line = paint.transform.Find("Line0");
                Assert.NotNull(line);
                Assert.Equal(3, line.childCount);    // start dot, segment, dot at the turn
                board.OnButtonUndoClick();
                Assert.Null(paint.transform.Find("Line0"));

                Stroke(board);
                Assert.NotNull(paint.transform.Find("Line1"));
                board.OnButtonRubberClick();
                board.OnPanelForDrawingBoard_Paint_Enter();
                Assert.True(board.gmeImageRubber.activeSelf);
                Assert.NotEqual(Grey, MainButton(board, "ButtonRubber"));
                Assert.Equal(Grey, MainButton(board, "ButtonPen"));
                Lab3D.mouseX = 925f; Lab3D.mouseY = 503f; Lab3D.mouseState = 1;
                Engine.Run(1);
                Assert.Null(paint.transform.Find("Line1"));
                board.OnButtonTextClick();
                Assert.NotEqual(Grey, MainButton(board, "ButtonTextAdd"));
                Assert.Empty(Engine.Exceptions);
            }
            finally
            {
                Lab3D.isMouseCtrlButton = false; Lab3D.mouseX = Lab3D.mouseY = 0f; Lab3D.mouseState = 0;
                Cursor.visible = true;
            }
        }

        [Fact]
        public void AFrameOnTheCanvasShowsTheRightAngledPictureForARightAngledCorner()
        {
            Engine.Reset();
            Lab3D.labObjs.Clear();
            new GameObject("_MainCameras", typeof(Camera)).AddComponent<CameraMain_S>();
            new GameObject("CanvasMain", typeof(RectTransform));
            Sprite rightAngled = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
            Sprite rounded = Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero);
            UnityEngine.StandIn.Assets.Add("Sprites/zj", rightAngled);
            var go = new GameObject("2DKuang", typeof(RectTransform));
            go.SetActive(false);
            var frame = go.AddComponent<_Panel2DRawImageKuangObject_S>();
            frame.rectTransform = (RectTransform)go.transform;
            frame.image = Child(go, "Image").AddComponent<Image>();
            frame.image.gameObject.AddComponent<Shadow>();
            frame.image.sprite = rounded;                                  // the prefab's own picture
            frame.ImageBK1 = Child(go, "BK1").AddComponent<Image>();
            frame.ImageBK2 = Child(go, "BK2").AddComponent<Image>();
            frame.ImageBK3 = Child(go, "BK3").AddComponent<Image>();
            frame.ImageBK4 = Child(go, "BK4").AddComponent<Image>();
            go.SetActive(true);
            Engine.Run(1);
            Assert.Empty(Engine.Exceptions);
            frame.labObj2DRawImageKuang.Save(new BinaryWriter(new MemoryStream()));   // a new frame saves

            frame.labObj2DRawImageKuang.strCornerType = "直角";
            frame.labObj2DRawImageKuang.isChanged = true;
            frame.Refresh();
            Assert.Same(rightAngled, frame.image.sprite);
            frame.labObj2DRawImageKuang.strCornerType = "1";
            frame.labObj2DRawImageKuang.isChanged = true;
            frame.Refresh();
            Assert.Same(rounded, frame.image.sprite);
        }
    }
}
