using System;
using System.IO;

namespace ZentaVik
{
    public static partial class Utility
    {
        public static class FileUtil
        {
            /// <summary>
            /// Deletes the file when it exists.
            /// </summary>
            public static void DeleteFile(string path)
            {
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
            }

            /// <summary>
            /// The file name with a time stamp before its extension, e.g. logo_20240101120000123.png.
            /// </summary>
            public static string GetUniqueFileName(string fileName)
            {
                return Path.GetFileNameWithoutExtension(fileName) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(fileName);
            }
        }
    }
}
