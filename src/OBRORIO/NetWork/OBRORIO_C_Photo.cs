/*
 * Collects the full paths of the PNG files in a thumbnail folder into a list that is created on
 * first use. Start registers the name "CheckLocalThumb" with the service base. Each call to
 * CheckLocalThumb rebuilds the list from disk and reports whether the folder was found.
 */
using OBRORIO.UI;
using OBRORIO.NetWork;
using OBRORIO;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace OBRORIO.NetWork
{
    public class OBRORIO_C_Photo : OBRORIO_Service
    {
        /// <summary>
        /// This is a relative path, so DirectoryInfo resolves it against the process environment
        /// each time CheckLocalThumb runs.
        /// </summary>
        private string ThumbnailPath = "\\SaveFiles\\Photograph\\";

        private List<string> photoList;

        public List<string> PhotoList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The list is created on first read, so callers never get null, even before any
                // check has run.
                if (photoList == null)
                {
                    photoList = new List<string>();
                }

                return photoList;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void Start()
        {
            OBRORIO_Register("CheckLocalThumb", this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override OBRORIO_Data OBRORIO_access(OBRORIO_Data _data)
        {
            return base.OBRORIO_access(_data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool CheckLocalThumb()
        {
            // Clearing first means a missing folder leaves the list empty, and repeated calls
            // never duplicate paths.
            PhotoList.Clear();

            DirectoryInfo directoryInfo = new DirectoryInfo(ThumbnailPath);

            if (directoryInfo.Exists)
            {
                // With only a pattern given, GetFiles searches the top folder alone and skips
                // subfolders.
                FileInfo[] files = directoryInfo.GetFiles("*.png");

                for (int i = 0; i < files.Length; i++)
                {
                    FileInfo fileInfo = files[i];

                    PhotoList.Add(fileInfo.FullName);
                }

                // This returns true whenever the folder exists, even if it holds zero PNG files.
                return true;
            }

            return false;
        }
    }
}
