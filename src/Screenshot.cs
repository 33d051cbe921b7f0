/*
 * Captures camera views at two fixed resolutions, a full image and a small thumbnail, by rendering
 * into a dedicated RenderTexture and reading its pixels into a Texture2D. The static constructor
 * creates both targets, sets their folder names and starts each kind's counter at 1. The Save
 * methods name every capture with a prefix, the date and that counter, then write it through
 * MyFileSystem. ScreenshotImage and ScreenshotThumbnail only return the texture, and the Empty
 * methods pass the folder names to MyFileSystem.DeleteFile.
 */
using System;
using UnityEngine;
using DALMEVIA;

public class Screenshot
{
    static string thumbnailPath;
    public static string ThumbnailPath { get { return thumbnailPath; } }
    static string imagePath;
    static Vector2 thumbnailSize;
    public static Vector2 ThumbnailSize { get { return thumbnailSize; } }
    static Vector2 imageSize;
    public static Vector2 ImageSize { get { return imageSize; } }

    static RenderTexture thumbnailRender;
    static RenderTexture imageRender;

    static Rect thumbnailRect;
    static Rect imageRect;

    /// <summary>
    /// Incremented only by the Save methods, so saved names stay distinct per kind within a run;
    /// the static constructor starts them again at 1.
    /// </summary>
    static int thumbnailIndex;
    static int imageIndex;

    /// <summary>
    /// Year followed by zero-padded month and day, so month 3, day 14 gives the year then "03" then
    /// "14".
    /// </summary>
    static string GetDateTime()
    {
        return DateTime.Now.Year + FormatMD(DateTime.Now.Month.ToString()) + FormatMD(DateTime.Now.Day.ToString());
    }

    static string FormatMD(object MD) { return ((string)MD).Length == 1 ? "0" + MD : (string)MD; }

    /// <summary>缩略图和图片均保存</summary>
    public static void ScreenshotSaveAll(Camera camera)
    {
        // Each call renders the camera again into its own target, so this makes two separate
        // renders, the image first.
        ScreenshotImageSave(camera);
        ScreenshotThumbnailSave(camera);
    }

    /// <summary>缩略图保存</summary>
    public static void ScreenshotThumbnailSave(Camera camera)
    {
        bool IsSave = true;
        Texture2D image = ScreenshotToImage2D(camera, thumbnailRender, thumbnailRect);
        // Post-increment makes the first thumbnail end in "_1.png" and the next in "_2.png".
        image.name = "Snapthumbnail" + GetDateTime() + "_" + (thumbnailIndex++) + ".png";
        if (IsSave)
        {
            DALMEVIA.Files.MyFileSystem.WriteImage(thumbnailPath, image.name, image);
        }
    }

    /// <summary>存档截图保存</summary>
    public static Texture2D ScreenshotImageSave(Camera camera)
    {
        bool IsSave = true;
        Texture2D image = ScreenshotToImage2D(camera, imageRender, imageRect);
        image.name = "Tablica" + GetDateTime() + "_" + (imageIndex++) + ".png";
        if (IsSave)
        {
            DALMEVIA.Files.MyFileSystem.WriteImage(imagePath, image.name, image);
        }
        return image;
    }

    /// <summary>存档截图(readpixel)</summary>
    public static Texture2D ScreenshotThumbnail(Camera camera)
    {
        return ScreenshotToImage2D(camera, thumbnailRender, thumbnailRect);
    }

    /// <summary>存档截图(readpixel)</summary>
    public static Texture2D ScreenshotImage(Camera camera)
    {
        return ScreenshotToImage2D(camera, imageRender, imageRect);
    }

    public static void EmptyThumbnail()
    {
        DALMEVIA.Files.MyFileSystem.DeleteFile(thumbnailPath);
    }

    public static void EmptyImage()
    {
        DALMEVIA.Files.MyFileSystem.DeleteFile(imagePath);
    }

    public static void EmptyAll()
    {
        EmptyThumbnail();
        EmptyImage();
    }

    static Texture2D ScreenshotToImage2D(System.Object camera, System.Object rt, Rect rect)
    {
        Texture2D image = new Texture2D((int)rect.width, (int)rect.height);
        try
        {
            (camera as Camera).targetTexture = rt as RenderTexture;
            (camera as Camera).Render();
            RenderTexture.active = rt as RenderTexture;
            // ReadPixels copies from RenderTexture.active, which is why active is set first; the
            // rect starts at 0,0 and matches the target's size, so the whole render is copied.
            image.ReadPixels(rect, 0, 0);
            image.Apply();
            // Clearing both afterwards lets the camera draw to the screen again and keeps later
            // reads off this target.
            RenderTexture.active = null;
            (camera as Camera).targetTexture = null;
            return image;
        }
        catch (Exception e)
        {
            Debug.Log(e);
            return null;
        }
    }

    static Screenshot()
    {
        imagePath = "ScreenShot";
        imageSize = new Vector2(1920.0f, 1200.0f);        
        // 24 is the depth-buffer bit count for the render target.
        imageRender = new RenderTexture((int)imageSize.x, (int)imageSize.y, 24);
        imageRect = new Rect(0.0f, 0f, imageSize.x, imageSize.y);
        imageIndex = 1;

        thumbnailPath = "Thumbnail";
        thumbnailSize = new Vector2(168.0f, 106.0f);
        thumbnailRender = new RenderTexture((int)thumbnailSize.x, (int)thumbnailSize.y, 24);        
        thumbnailRect = new Rect(0.0f, 0f, thumbnailSize.x, thumbnailSize.y);
        thumbnailIndex = 1;
    }
    public Screenshot() { }
}
