using System;
using System.IO;
using VPlayerData;
using Xunit;

namespace Tests.Spine
{
    [Serializable]
    public class SavedPlayer
    {
        public string Name;
        public int Score;
    }

    public class DataStorageTests
    {
        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ds-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Theory]
        [InlineData(StorageMethod.XML)]
        [InlineData(StorageMethod.Binary)]
        [InlineData(StorageMethod.JSON)]
        public void SavedDataLoadsBackInEachFormat(StorageMethod method)
        {
            string dir = NewFolder();
            DataStorage.SaveToFile(new SavedPlayer { Name = "Li", Score = 42 }, method, "player", dir);

            Assert.True(File.Exists(Path.Combine(dir, "player." + method.ToString().ToLower())));
            SavedPlayer loaded = DataStorage.LoadFromFile<SavedPlayer>(method, "player", dir);
            Assert.Equal("Li", loaded.Name);
            Assert.Equal(42, loaded.Score);
        }

        [Fact]
        public void MissingFileLoadsAsDefault()
        {
            Assert.Null(DataStorage.LoadFromFile<SavedPlayer>(StorageMethod.JSON, "absent", NewFolder()));
        }
    }
}
