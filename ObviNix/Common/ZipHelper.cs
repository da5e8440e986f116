/*
 * Builds zip archives with Ionic.Zip from a byte array, a string, a name-to-bytes dictionary or a
 * list of file paths. It either saves to disk and returns the archive path, or returns the archive
 * bytes; it also empties the zip folder and extracts archives. The byte and text overloads join
 * fullPath, fileName and ".zip" directly, so fullPath needs a trailing separator, while the
 * dictionary and list overloads use Path.Combine.
 */
using Ionic.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ObviNix.Common
{
    public static class ZipHelper
    {
        private const string ZipExtension = ".zip";
        private const string EncodingIso = "utf-8";

        /// <summary>
        /// An empty extension keeps the entry name bare. With fullPath "out\", fileName "report"
        /// and extension "csv", the entry is "report.csv" inside "out\report.zip".
        /// </summary>
        public static string ZipFile(byte[] byteArray, string fullPath, string fileName, string fileExtension)
        {
            string fileNameWithExt;
            if (fileExtension == string.Empty)
            {
                fileNameWithExt = fileName;
            }
            else
            {
                fileNameWithExt = fileName + "." + fileExtension;
            }

            using (var memoryStream = new MemoryStream(byteArray))
            {
                using (var zip = new Ionic.Zip.ZipFile())
                {
                    zip.AddEntry(fileNameWithExt, byteArray);
                    zip.Save(fullPath + fileName + ZipHelper.ZipExtension);

                    return fullPath + fileName + ZipHelper.ZipExtension;
                }
            }
        }

        public static string ZipFile(string text, string fullPath, string fileName, string fileExtension)
        {
            UTF8Encoding encoding = new UTF8Encoding(true);
            byte[] encodedText = encoding.GetBytes(text);

            string fileNameWithExt = "";
            if (fileExtension == string.Empty)
            {
                fileNameWithExt = fileName;
            }
            else
            {
                fileNameWithExt = fileName + "." + fileExtension;
            }

            using (var memoryStream = new MemoryStream(encodedText))
            {
                using (var zip = new Ionic.Zip.ZipFile())
                {
                    // The UTF-8 encoding sets how the text is stored in the entry.
                    zip.AddEntry(fileNameWithExt, text, encoding);
                    zip.Save(fullPath + fileName + ZipHelper.ZipExtension);
                    return fullPath + fileName + ZipHelper.ZipExtension;
                }
            }
        }

        /// <summary>
        /// Keys become entry names and values their contents; an empty dictionary gives an archive
        /// with no entries.
        /// </summary>
        public static byte[] ZipFile(Dictionary<string, byte[]> fileDic)
        {
            byte[] zippedFiles = null;
            using (MemoryStream outputStream = new MemoryStream())
            {
                using (var zip = new Ionic.Zip.ZipFile())
                {
                    foreach (var fileName in fileDic.Keys)
                    {
                        byte[] fileContent = fileDic[fileName];
                        zip.AddEntry(fileName, fileContent);
                    }
                    zip.Save(outputStream);
                    // The bytes are copied out before the stream is disposed.
                    zippedFiles = outputStream.ToArray();
                }
            }
            return zippedFiles;
        }



        public static string ZipFile(Dictionary<string, byte[]> fileDic, string fullPath, string zipName)
        {
            using (MemoryStream outputStream = new MemoryStream())
            {
                using (var zip = new Ionic.Zip.ZipFile())
                {
                    foreach (var fileName in fileDic.Keys)
                    {
                        byte[] fileContent = fileDic[fileName];
                        zip.AddEntry(fileName, fileContent);
                    }
                    // ".zip" is always appended, so zipName "a.zip" gives "a.zip.zip".
                    zipName = zipName + ZipHelper.ZipExtension;
                    var path = Path.Combine(fullPath, zipName);
                    zip.Save(path);
                    return path;
                }
            }
        }

        public static string ZipFile(List<string> fileList, string fullPath, string fileName, string fileExtension, string basePath)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var zip = new Ionic.Zip.ZipFile())
                {
                    string folder;
                    foreach (var path in fileList)
                    {
                        // With a base path, each file is placed in the archive under its folder
                        // relative to that path. Otherwise AddFile gets no folder argument.
                        if (!string.IsNullOrEmpty(basePath))
                        {
                            folder = ZipHelper.GetRelativeFolder(basePath, path);
                            zip.AddFile(path, folder);
                        }
                        else
                        {
                            zip.AddFile(path);
                        }
                    }
                    fileName = fileName + ZipHelper.ZipExtension;
                    var destinationPath = Path.Combine(fullPath, fileName);
                    zip.Save(destinationPath);
                    return destinationPath;
                }
            }
        }

        /// <summary>
        /// Strips the file name from the relative path. With basePath "D:\docs", file
        /// "D:\docs\a\b.txt" gives "a\b.txt" and then "a". A file directly in basePath gives
        /// "b.txt"; the regex finds no "\b.txt" to remove, so the folder is empty and the file goes
        /// at the archive root.
        /// </summary>
        private static string GetRelativeFolder(string basePath, string filePath)
        {
            string newPath = ZipHelper.GetRelativePath(basePath, filePath);
            string fileName = new System.IO.FileInfo(newPath).Name;
            System.Text.RegularExpressions.Regex reg =
                new System.Text.RegularExpressions.Regex(@"\\" + System.Text.RegularExpressions.Regex.Escape(fileName) + "$");
            string path = reg.Replace(newPath, string.Empty);
            if (path == newPath)
            {
                path = string.Empty;
            }
            return path;
        }

        /// <summary>
        /// Cuts basePath.Length characters off filePath without comparing them, so filePath must
        /// start with basePath. One leading backslash is then dropped, so "D:\docs" and "D:\docs\"
        /// give the same result.
        /// </summary>
        private static string GetRelativePath(string basePath, string filePath)
        {
            var result = filePath.Substring(basePath.Length);
            if (result.Length > 0 && result[0] == char.Parse(@"\"))
            {
                result = result.Substring(1);
            }
            return result;
        }

        public static void ClearZipFolder()
        {
            // Only files directly in the folder are deleted; subfolders stay.
            var files = System.IO.Directory.GetFiles(Global.Directory.Zips);

            foreach (var file in files)
            {
                File.Delete(file);
            }
        }

        public static void UnZip(string pFileName, string pPathToUnzip)
        {
            try
            {
                // The destination is not created here; a missing destination throws an Exception
                // that names the path.
                if (!System.IO.Directory.Exists(pPathToUnzip))
                {
                    throw new Exception(string.Format("No se encontró el directorio: {0}", pPathToUnzip));
                }
                else
                {
                    using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(pFileName))
                    {
                        // Files already in the destination are overwritten without prompting.
                        zip.ExtractAll(pPathToUnzip, ExtractExistingFileAction.OverwriteSilently);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
