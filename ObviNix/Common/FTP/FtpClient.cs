/*
 * Uploads one local file to an FTP server with FtpWebRequest and the STOR command, using the host
 * and login fixed at construction. The target URL is built from host, folder and file name. The
 * file is read whole into memory and sent in one write, and the server reply is fetched only to
 * finish the transfer.
 */
using System.IO;
using System.Net;
using System.Text;

namespace ObviNix.Common.FTP
{
    public class FtpClient
    {
        private string HOST { get; set; }

        private string USER { get; set; }

        private string PASSWORD { get; set; }

        private string FTP_FORMAT = "ftp://{0}/{1}{2}";

        public FtpClient(string host,string user, string password)
        {
            HOST = host;
            USER = user;
            PASSWORD = password;
        }
        
        /// <summary>
        /// Upload file to FTP
        /// </summary>
        /// <param name="path"></param>
        /// <param name="filename"></param>
        /// <param name="folder"></param>
        /// <param name="usePasive"></param>
        /// <param name="isZip"></param>
        public void Upload(string path, string filename, string folder, bool usePasive = true, bool isZip = true)
        {
            FtpWebRequest request = (FtpWebRequest)FtpWebRequest.Create(string.Format(FTP_FORMAT, HOST,folder,filename));

            request.UsePassive = usePasive;
            request.Method = "STOR";
            request.Credentials = new NetworkCredential(USER, PASSWORD);

            byte[] uploadBytes;
            // Zip files are sent byte for byte. Otherwise the file is decoded as text by
            // StreamReader and re-encoded with Encoding.UTF8.GetBytes, which writes no byte order
            // mark.
            if (isZip)
            {
                uploadBytes = File.ReadAllBytes(path);
            }
            else
            {
                var reader = new StreamReader(path);
                uploadBytes = Encoding.UTF8.GetBytes(reader.ReadToEnd());
                reader.Close();
            }
            request.ContentLength = uploadBytes.Length;


            Stream requestStream = request.GetRequestStream();
            requestStream.Write(uploadBytes, 0, uploadBytes.Length);
            requestStream.Close();

            // GetResponse waits for the server to finish the STOR. Its status is not read, but an
            // FTP error reply surfaces here as a WebException.
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            response.Close();
        }
        
    }
}
