using System;
using System.IO;
using System.Text.RegularExpressions;
using DALMEVIA.Files;
using UnityEngine;
using Xunit;

namespace Tests.Misc
{
    [Collection("Unity")]
    public class ScreenshotSaveTests
    {
        [Fact]
        public void AShotSavesTheImageAndItsThumbnailUnderTodaysNumberedNames()
        {
            var camera = new GameObject("Camera").AddComponent<Camera>();
            string day = DateTime.Now.ToString("yyyyMMdd");
            string[] written = new string[3];
            try
            {
                Screenshot.ScreenshotSaveAll(camera);
                string[] images = Directory.GetFiles(".", "ScreenShot" + MyFileSystem.Bias + "Tablica" + day + "_*.png");
                string[] thumbs = Directory.GetFiles(".", "Thumbnail" + MyFileSystem.Bias + "Snapthumbnail" + day + "_*.png");
                Assert.Single(images);
                Assert.Single(thumbs);
                written[0] = images[0]; written[1] = thumbs[0];

                int n = int.Parse(Regex.Match(thumbs[0], @"_(\d+)\.png$").Groups[1].Value);
                Screenshot.ScreenshotThumbnailSave(camera);   // the next one takes the next number
                written[2] = "Thumbnail" + MyFileSystem.Bias + "Snapthumbnail" + day + "_" + (n + 1) + ".png";
                Assert.True(File.Exists(written[2]));
            }
            finally
            {
                foreach (string f in written)
                    if (f != null) File.Delete(f);
                Screenshot.EmptyAll();
            }
        }
    }
}
