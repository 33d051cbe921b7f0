// The start: plays the engine's part for the first scene and no more. It makes the objects that
// BeforeStart's inspector fields point at, adds BeforeStart, and runs the Unity stand-in's frame
// loop (UnityEngine.StandIn.Engine) until a frame or time limit; the log goes to the console.
// The scene's own modal canvas and the one prefab its start reaches (_MessageBox, the expiry
// notice) are built in their plainest form; at the end the open notice's texts are printed.
//
//   Start.exe [experiment-id] [--frames N | --seconds S]
//
// The command line is passed through as it is: BeforeStart reads the experiment id itself from
// Environment.GetCommandLineArgs()[1] (element 0 is the program), so the id comes first. Frames
// last 1/60 s of the stand-in's clock; the default limit is 3 seconds of it.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.StandIn;
using UnityEngine.UI;

public static class Program
{
    static int Main(string[] args)
    {
        int frames = -1;
        float seconds = 3f;
        for (int i = 0; i < args.Length - 1; i++)
        {
            if (args[i] == "--frames")
                frames = int.Parse(args[i + 1], CultureInfo.InvariantCulture);
            else if (args[i] == "--seconds")
                seconds = float.Parse(args[i + 1], CultureInfo.InvariantCulture);
        }

        Engine.DeltaTime = 1f / 60f;
        Engine.FirstSceneName = "BeforeStart";
        Engine.Reset();
        BuildFirstScene();

        if (frames >= 0)
            Engine.Run(frames);
        else
            Engine.RunFor(seconds);
        // At the limit the player quits, as when its window is closed (OnApplicationQuit runs).
        Application.Quit();
        Engine.Frame();

        // What the open notice says (Lab3D.ShowMessageBoxForClose names its box "_MessageBox_Close").
        GameObject notice = GameObject.Find("_MessageBox_Close");
        if (notice != null)
        {
            _MessageBox_S box = notice.GetComponent<_MessageBox_S>();
            Console.WriteLine("Notice: " + box.gmeTitle.GetComponent<Text>().text + " / " + box.gmeMessage.GetComponent<Text>().text);
        }
        Console.WriteLine("-- " + Time.frameCount + " frames, " + Time.realtimeSinceStartup.ToString("0.00", CultureInfo.InvariantCulture)
            + " s; scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name
            + "; exceptions: " + Engine.Exceptions.Count);
        return 0;
    }

    /// <summary>The first scene as the engine loads it, with BeforeStart on it (the frame loop is not run).</summary>
    public static void BuildFirstScene()
    {
        // The scene's objects, as BeforeStart's inspector fields name them. The device rigs
        // (pico, actionOne, wave, valnodex) stay empty: no device is present.
        var eventSystem = new GameObject("EventSystem", typeof(EventSystem), typeof(StandaloneInputModule));
        var canvasMain = new GameObject("Canvas_Main", typeof(RectTransform), typeof(Canvas), typeof(CanvasScaler), typeof(GraphicRaycaster));
        var panelBackground = new GameObject("Panel_Background", typeof(RectTransform), typeof(Image));
        panelBackground.transform.SetParent(canvasMain.transform, false);
        var textStrDebug = new GameObject("Text_StrDebug", typeof(RectTransform), typeof(Text));
        textStrDebug.transform.SetParent(canvasMain.transform, false);
        // The canvas that Lab3D.ShowMessageBox* puts its box in.
        new GameObject("_CanvasModal", typeof(RectTransform), typeof(Canvas));

        // The _MessageBox prefab as Resources.Load finds it; kept under an inactive holder, so
        // only its copies wake and GameObject.Find sees them alone.
        var prefabs = new GameObject("Resources");
        prefabs.SetActive(false);
        var messageBox = new GameObject("_MessageBox", typeof(RectTransform), typeof(_MessageBox_S));
        messageBox.transform.SetParent(prefabs.transform, false);
        var box = messageBox.GetComponent<_MessageBox_S>();
        box.gmeTitle = new GameObject("Title", typeof(RectTransform), typeof(Text));
        box.gmeTitle.transform.SetParent(messageBox.transform, false);
        box.gmeMessage = new GameObject("Message", typeof(RectTransform), typeof(Text));
        box.gmeMessage.transform.SetParent(messageBox.transform, false);
        UnityEngine.StandIn.Assets.Add("_MessageBox", messageBox);

        // Fields are filled before Awake, as the engine does when it loads a scene.
        var host = new GameObject("BeforeStart");
        host.SetActive(false);
        var beforeStart = host.AddComponent<BeforeStart>();
        beforeStart.eventSystem = eventSystem;
        beforeStart.canvasMain = canvasMain;
        beforeStart.panel_Background = panelBackground;
        beforeStart.text_StrDebug = textStrDebug.GetComponent<Text>();
        host.SetActive(true);
    }
}
