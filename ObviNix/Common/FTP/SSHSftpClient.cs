/*
 * Wraps an SSH.NET SFTP connection that is opened in the constructor and kept open for all later
 * calls. Uploads and deletes pass straight through. The date-based download lists one remote
 * folder, copies each regular file last written on the given calendar day into a local folder, and
 * returns the copied names.
 */
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Sftp;
using System;
using System.Collections.Generic;
using System.IO;

namespace ObviNix.Common.FTP
{
    public class SSHSftpClient
    {
        private Renci.SshNet.SftpClient Client { get; set; }
        public SSHSftpClient(string host, int port, string username, string password)

        {

            Client = new Renci.SshNet.SftpClient(host, port, username, password);

            // Connect runs here, so a bad host or login throws from the constructor, and the other
            // methods assume a live session.
            Client.Connect();

        }

        public void Upload(Stream input, string path)

        {
            Client.UploadFile(input, path);
        }

        public void Delete(string path)

        {

            Client.DeleteFile(path);

        }

        public List<string>DownloadFileByFileDate(DateTime date, string remoteDirectory, string localDirectory)
        {
            var downloadedFiles = new List<string>();
            var files = Client.ListDirectory(remoteDirectory);

            foreach(SftpFile file in files)
            {
                // Skips ".", "..", hidden entries whose names start with a dot, and folders.
                if (!file.Name.StartsWith(".") && !file.IsDirectory)
                {
                    string fileName = file.Name;

                    // Only the day part is compared: a file written at 23:59 on the given date
                    // matches, and one written at 00:01 the next day does not.
                    if (file.LastWriteTime.Date == date.Date)
                    {
                        string localFileName = Path.Combine(localDirectory, fileName);
                        // The name is recorded before the download runs. File.Create overwrites a
                        // local file with the same name.
                        downloadedFiles.Add(fileName);
                        
                        using (Stream stream = File.Create(localFileName))
                        {
                            // Trimming first avoids a double slash: "/in/" and "/in" both give
                            // "/in/a.txt".
                            Client.DownloadFile(remoteDirectory.TrimEnd('/') + "/" + fileName, stream);
                        }
                    }
                }
            }

            return downloadedFiles;
        }
    }
}
