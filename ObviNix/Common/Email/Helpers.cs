/*
 * Wraps file paths as mail attachments. The returned Attachment objects are disposable and are
 * left to the caller.
 */
using System.Collections.Generic;
using System.Net.Mail;

namespace ObviNix.Common.Email
{
    public static class Helpers
    {
        /// <summary>
        /// Makes one attachment per path, in input order; an empty list yields an empty list.
        /// </summary>
        public static List<Attachment> AttachFiles(List<string> files)
        {
            var attFiles = new List<Attachment>();
            foreach (var file in files)
            {
                attFiles.Add(new Attachment(file));
            }
            return attFiles;
        }

        public static List<Attachment> AttachFile(string filePath)
        {
            return new List<Attachment>()
            {
                new Attachment(filePath)
            };
        }
    }
}
