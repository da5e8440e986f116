using System.IO;

namespace ObviNix.Common.Helpers
{
    public static class DirectoryHelper
    {
        /// <summary>Copies the contents of one directory to another.</summary>
        /// <param name="sourceDirectory">Full path to the source directory.</param>
        /// <param name="targetDirectory">Full path to the target directory.</param>
        public static void Copy(string sourceDirectory, string targetDirectory)
        {
            DirectoryInfo diSource = new DirectoryInfo(sourceDirectory);
            DirectoryInfo diTarget = new DirectoryInfo(targetDirectory);

            Copy(diSource, diTarget);
        }

        /// <summary>Copies the contents of one directory to another.</summary>
        /// <param name="source">Source directory information.</param>
        /// <param name="target">Target directory information.</param>
        private static void Copy(DirectoryInfo source, DirectoryInfo target)
        {
            // Creates the target even if the source is empty; existing files are overwritten and
            // extra target files are kept.
            Directory.CreateDirectory(target.FullName);

            // Copy each file into the new directory
            foreach (FileInfo fi in source.GetFiles())
                fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);

            // Copy each subdirectory using recursion
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                // Fully recursive; copying a folder into its own subfolder keeps recursing into
                // the new copy.
                DirectoryInfo nextTargetSubDir =
                    target.CreateSubdirectory(diSourceSubDir.Name);
                Copy(diSourceSubDir, nextTargetSubDir);
            }
        }
    }
}
