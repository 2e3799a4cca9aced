/*
 * Reads and writes the ApKey on Android. It first goes through the plugin activity's ReadApKey and
 * WriteApKey calls, and uses an ApKey.dat file under the temporary cache path only when the plugin
 * returns nothing or reports failure. It implements IApKey, the interface that ApInfo.ApKey reads
 * and writes through.
 */
using Solleren.TSS.Models;
using System.IO;
using UnityEngine;

/// <summary>
/// Android端末でApKeyの読み書きを行うクラス.
/// </summary>
public class AndroidApKeyReader : AndroidControllerBase, IApKey
{
    /// <summary>
    /// ApKeyを読み込む.
    /// </summary>
    /// <returns>ApKey</returns>
    public string Read()
    {
        string apKey = string.Empty;
        // The activity object is disposed as soon as the call returns, so each Read and Write gets
        // a fresh instance from getPluginActivityInstance.
        using (AndroidJavaObject activity = getPluginActivityInstance())
        {
            apKey = activity.Call<string>("ReadApKey");
        }

        // A null or empty plugin answer falls back to the file. If reading the file also fails,
        // the error is only logged and the plugin's null or empty value is returned.
        if (string.IsNullOrEmpty(apKey))
        {
            try
            {
                using (StreamReader sr = new StreamReader(
                    File.OpenRead(Application.temporaryCachePath + "ApKey.dat"),
                    System.Text.Encoding.UTF8))
                {
                    apKey = sr.ReadToEnd();
                }
            }
            catch
            {
                Debug.Log("AndroidApKeyReader: Read Error");
            }
        }

        return apKey;
    }

    /// <summary>
    /// ApKeyを保存する.
    /// </summary>
    /// <param name="apkey">保存するApKey</param>
    public void Write(string apkey)
    {
        using (AndroidJavaObject activity = getPluginActivityInstance())
        {
            // The file is written only when the plugin returns false. FileMode.Create truncates
            // any earlier key, and a write error is only logged, so the caller never learns of it.
            if (!activity.Call<bool>("WriteApKey", apkey))
            {
                try
                {
                    using (StreamWriter sw = new StreamWriter(
                        File.Open(Application.temporaryCachePath + "ApKey.dat", FileMode.Create, FileAccess.Write, FileShare.None),
                        System.Text.Encoding.UTF8))
                    {
                        sw.Write(apkey);
                    }
                }
                catch
                {
                    Debug.Log("AndroidApKeyReader: Write Error");
                }
            }
        }
    }
}
