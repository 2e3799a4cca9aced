/*
 * Reads and writes the login token on Android through the plugin activity's ReadLoginToken and
 * WriteLoginToken calls. It falls back to a LoginToken.dat file under the temporary cache path
 * when the plugin gives a null or empty token or reports that writing failed. It mirrors the ApKey
 * reader, with a different plugin method and file name.
 */
using Solleren.TSS.Models;
using System.IO;
using UnityEngine;

/// <summary>
/// Android端末でログイントークンの読み書きを行うクラス.
/// </summary>
public class AndroidLoginTokenReader : AndroidControllerBase, ILoginToken
{
    /// <summary>
    /// ログイントークンを読み込む.
    /// </summary>
    /// <returns>ログイントークン</returns>
    public string Read()
    {
        string loginToken = string.Empty;
        using (AndroidJavaObject activity = getPluginActivityInstance())
        {
            loginToken = activity.Call<string>("ReadLoginToken");
        }

        // The file is consulted only when the plugin gives nothing. A read error is logged and
        // swallowed, so the plugin's null or empty value is returned unchanged.
        if (string.IsNullOrEmpty(loginToken))
        {
            try
            {
                using (StreamReader sr = new StreamReader(
                    File.OpenRead(Application.temporaryCachePath + "LoginToken.dat"),
                    System.Text.Encoding.UTF8))
                {
                    loginToken = sr.ReadToEnd();
                }
            }
            catch
            {
                Debug.Log("AndroidLoginTokenReader: Read Error");
            }
        }

        return loginToken;
    }

    /// <summary>
    /// ログイントークンを保存する.
    /// </summary>
    /// <param name="loginToken">保存するログイントークン</param>
    public void Write(string loginToken)
    {
        using (AndroidJavaObject activity = getPluginActivityInstance())
        {
            // The plugin's boolean result decides whether the fallback file is written.
            // FileMode.Create replaces any earlier token, and failures are only logged.
            if (!activity.Call<bool>("WriteLoginToken", loginToken))
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(
                        File.Open(Application.temporaryCachePath + "LoginToken.dat", FileMode.Create, FileAccess.Write, FileShare.None),
                        System.Text.Encoding.UTF8))
                    {
                        sw.Write(loginToken);
                    }
                }
                catch
                {
                    Debug.Log("AndroidLoginTokenReader: Write Error");
                }
            }
        }
    }
}
