/*
 * Stores a login token as UTF-8 text in one file whose path is Unity's temporary cache path with
 * "LoginToken.dat" appended. Write replaces the file's content and Read returns it whole. Any
 * exception in either method is logged and swallowed, so Read returns an empty string when the
 * file is missing or unreadable.
 */
using System.Text;
using Solleren.TSS.Models;
using UnityEngine;
using System.IO;

public class EditorLoginTokenReader : ILoginToken
{
    #region ILoginToken メンバ

    public string Read()
    {
        try
        {
            using (StreamReader re =
                new StreamReader(File.OpenRead(Application.temporaryCachePath + "LoginToken.dat"), Encoding.UTF8))
            {
                string str = re.ReadToEnd();
                return str;
            }
        }
        catch
        {
            Debug.Log("Read Error");
            return string.Empty;
        }
    }

    public void Write(string loginToken)
    {
        try
        {
            using (StreamWriter sw =
                    new StreamWriter(File.Open(Application.temporaryCachePath + "LoginToken.dat",
                                               FileMode.Create, FileAccess.Write, FileShare.None),
                     Encoding.UTF8))
            {
                sw.Write(loginToken);
            }
        }
        catch
        {
            Debug.Log("Write Error");
        }
    }

    #endregion
}
