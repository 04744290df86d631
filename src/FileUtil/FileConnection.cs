/*
 * Parses an FTP folder address once into a Uri and a NetworkCredential that every FileSession
 * request reuses. ToString gives scheme, authority and path, and drops any query or fragment.
 */
using System;
using System.Net;

namespace zalvador.FileUtil
{
    /// <summary>
    /// A read-only file server folder, written as "ftp://[user[:password]@]host[:port]/folder".
    /// </summary>
    public class FileConnection
    {
        public Uri BaseUri { get; }
        public NetworkCredential Credential { get; }

        public override string ToString() => BaseUri.GetLeftPart(UriPartial.Authority) + BaseUri.AbsolutePath;

        public FileConnection(string text)
        {
            BaseUri = new Uri(text.Trim());
            // Splits at the first colon only, so "bob:a:b" gives user "bob" and password "a:b".
            // Escapes such as %40 are undone before the split.
            string[] userInfo = Uri.UnescapeDataString(BaseUri.UserInfo).Split(new[] { ':' }, 2);
            Credential = userInfo[0].Length == 0
                ? new NetworkCredential("anonymous", "anonymous@")
                : new NetworkCredential(userInfo[0], userInfo.Length > 1 ? userInfo[1] : "");
        }

        public FileSession CreateSession() => new FileSession(this);
    }
}
