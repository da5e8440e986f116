// Replacement for Tamir.SharpSsh's Sftp with the members ObviNix calls; the work is handed on to SSH.NET.
using System.Collections;
using System.IO;
using Renci.SshNet;

namespace Tamir.SharpSsh
{
    public class Sftp
    {
        private readonly string host;
        private readonly string user;
        private readonly string password;
        private SftpClient client;

        public Sftp(string sftpHost, string user, string password)
        {
            host = sftpHost;
            this.user = user;
            this.password = password;
        }

        public bool Connected => client != null && client.IsConnected;

        public void Connect(int tcpPort)
        {
            Close();
            client = new SftpClient(host, tcpPort, user, password);
            client.Connect();
        }

        /// <summary>Uploads a local file; a remote folder as target keeps the local file name.</summary>
        public void Put(string fromFilePath, string toFilePath)
        {
            if (client.Exists(toFilePath) && client.GetAttributes(toFilePath).IsDirectory)
                toFilePath = toFilePath.TrimEnd('/') + "/" + Path.GetFileName(fromFilePath);
            using (var input = File.OpenRead(fromFilePath))
            {
                client.UploadFile(input, toFilePath);
            }
        }

        /// <summary>The names of the entries of a remote folder, "." and ".." included.</summary>
        public ArrayList GetFileList(string path)
        {
            var names = new ArrayList();
            foreach (var file in client.ListDirectory(path))
                names.Add(file.Name);
            return names;
        }

        public void Close()
        {
            client?.Dispose();
            client = null;
        }
    }
}
