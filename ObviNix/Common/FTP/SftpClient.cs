/*
 * Wraps a SharpSsh Sftp session for uploads, folder listings and a file-exists check. The
 * constructor connects once, but every method closes the session in its finally block, so each
 * method first reconnects on the stored Port when the session is down. ExistInSFTPFolder builds on
 * GetFilesListByPath, whose own finally closes the session before the caller's loop runs.
 */
using ObviNix.Common.Log;
using System;
using System.Collections;
using System.Collections.Generic;
using Tamir.SharpSsh;

namespace ObviNix.Common.FTP
{
    public class SftpClient
    {
        #region Properties & Atributes

        #pragma warning disable
        internal Sftp oSftp;
        internal int Port { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor con credenciales básicas
        /// </summary>
        /// <param name="ip">IP</param>
        /// <param name="user">Usuario</param>
        /// <param name="password">Contraseña</param>
        /// <param name="port">Puerto</param>
        public SftpClient(string ip, string user, string password, int port)
        {
            Port = port;
            oSftp = new Sftp(ip, user, password);
            // Connecting here makes a bad host or login fail at construction. The connection lasts
            // only until the first method call closes it.
            this.oSftp.Connect(Port);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Permite subir el archivo al servidor SFTP
        /// </summary>
        /// <param name="fromPath"></param>
        /// <param name="fileName"></param>
        public void UploadFile(string fromPath, string fileName)
        {
            try
            {
                if (!this.oSftp.Connected)
                {
                    this.oSftp.Connect(Port);
                }
                this.oSftp.Put(fromPath, fileName);
            }
            catch (Exception ex)
            {
                LoggerContainer.Instance.AddErrorLog(ex);
                // Only uploads log the error before passing it on to the caller.
                throw ex;
            }
            finally
            {
                // The session is closed on success too, so the next call pays for a fresh connect.
                this.oSftp.Close();
            }
        }

        /// <summary>
        /// Devuelve un listado de archivos de un path
        /// </summary>
        /// <param name="pPath"></param>
        public List<string> GetFilesListByPath(string pPath)
        {
            try
            {
                if (!this.oSftp.Connected)
                {
                    this.oSftp.Connect(Port);
                }
                // GetFileList returns plain names in an ArrayList, and each item is cast to string
                // in the loop.
                ArrayList list = oSftp.GetFileList(pPath);
                var result = new List<string>();
                foreach(string item in list){
                    // Drops only the current and parent directory entries; other names starting
                    // with a dot are kept.
                    if (item != "." && item != "..")
                      result.Add(item);

                 
                }

                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                this.oSftp.Close();
            }
        }

        /// <summary>
        /// Indica si existe un archivo en el path
        /// </summary>
        /// <param name="pPath"></param>
        /// <param name="pFileName"></param>
        public bool ExistInSFTPFolder(string pPath, string pFileName)
        {
            try
            {
                // GetFilesListByPath checks the session again, lists the folder and closes the
                // session itself.
                if (!this.oSftp.Connected)
                {
                    this.oSftp.Connect(Port);
                }

                var filesResult = GetFilesListByPath(pPath);
                foreach(string file in filesResult)
                {
                    // This is a prefix match, not equality: "report" matches "report_01.csv", and
                    // an empty pFileName matches any entry.
                    if (file.StartsWith(pFileName))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // GetFilesListByPath has already closed the session by this point, and Close runs
                // again here.
                this.oSftp.Close();
            }
        }
        #endregion
    }
}
