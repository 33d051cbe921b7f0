using System;
using System.IO;
using DALMEVIA.Files;
using Xunit;

namespace Tests.LabCore
{
    /// <summary>DALMEVIA's local file helper (MyFileSystem): text files by folder and name.</summary>
    [Collection("Unity")]
    public class MyFileSystemTests
    {
        static string NewFolder() => Path.Combine(Path.GetTempPath(), "mfs-" + Guid.NewGuid().ToString("N"), "sub");

        [Fact]
        public void LinesWrittenAreReadBackAndAppendKeepsTheOldOnes()
        {
            string dir = NewFolder();
            Assert.True(MyFileSystem.WriteFileLine(dir, "notes.txt", new[] { "a", "b" }));
            Assert.True(MyFileSystem.IsExist(dir, "notes.txt"));
            Assert.True(MyFileSystem.WriteFileLine(dir, "notes.txt", new[] { "c" }, true));
            Assert.Equal(new[] { "a", "b", "c" }, MyFileSystem.ReadFileLine(dir, "notes.txt").ToArray());

            Assert.True(MyFileSystem.WriteFileLine(dir, "notes.txt", new[] { "d" }));
            Assert.Equal(new[] { "d" }, MyFileSystem.ReadFileLine(dir, "notes.txt").ToArray());
        }

        [Fact]
        public void TextIsOverwrittenOrAppendedAndMissingFilesReadEmpty()
        {
            string dir = NewFolder();
            MyFileSystem.WriteFile(dir, "t.txt", "one");
            MyFileSystem.WriteFile(dir, "t.txt", "two", true);
            Assert.Equal("onetwo", MyFileSystem.ReadFile(dir, "t.txt"));
            MyFileSystem.WriteFile(dir, "t.txt", "three");
            Assert.Equal("three", MyFileSystem.ReadFile(dir, "t.txt"));

            MyFileSystem.DeleteFile(dir, "t.txt");
            Assert.False(MyFileSystem.IsExist(dir, "t.txt"));
            Assert.Equal(string.Empty, MyFileSystem.ReadFile(dir, "t.txt"));
            Assert.Null(MyFileSystem.ReadFileLine(dir, "t.txt"));
        }

        [Fact]
        public void KeysAndValuesAreJoinedByTheTableSeparator()
        {
            string dir = NewFolder();
            Assert.True(MyFileSystem.WriteFile(dir, "k.txt", new[] { "k1", "k2" }, new[] { "v1" }));
            Assert.Equal("k1\tv1\tk2\t", MyFileSystem.ReadFile(dir, "k.txt"));
        }

        [Fact]
        public void ATableEndingWithALineBreakLoadsAllItsPairs()
        {
            var table = new DALMEVIA.Language.LanData();
            table.Init("k1\tv1\r\nk2\tv2\r\n");
            Assert.True(table.IsInit);
            Assert.Equal("v2", table.GetData("k2"));
        }

        [Fact]
        public void FolderListingGivesNamesWithOrWithoutSuffix()
        {
            string dir = NewFolder();
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "pic.png"), "x");
            Assert.Equal(new[] { "pic.png" }, MyFileSystem.GetFileAllName(dir, true));
            Assert.Equal(new[] { "pic" }, MyFileSystem.GetFileAllName(dir));
            Assert.Null(MyFileSystem.GetFileAllName(dir + "-missing"));

            MyFileSystem.DeleteFile(dir);
            Assert.False(Directory.Exists(dir));
        }
    }
}
