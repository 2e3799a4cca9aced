/*
 * Holds the replay speed factor, 1 or 2 when set through SetDoubleSpeed, and keeps it in player
 * preferences so it survives restarts. The constructor loads it and every change saves it.
 */
using UnityEngine;

public class BattlePlaybackSpeed
{
    const float normalSpeed = 1f;
    const float doubleSpeed = 2f;

    public float Speed { get; private set; }

    public BattlePlaybackSpeed()
    {
        this.Load();
    }

    /// <summary>
    /// Compares in hundredths to avoid exact float equality; for example, a speed of 2.0 gives 200
    /// on both sides.
    /// </summary>
    public bool IsDoubleSpeed { get { return Mathf.RoundToInt(this.Speed * 100) == Mathf.RoundToInt(doubleSpeed * 100); } }

    public float CalculateTime(float baseTime)
    {
        return baseTime / this.Speed;
    }

    public void SetDoubleSpeed(bool isDoubleSpeed)
    {
        this.Speed = isDoubleSpeed ? doubleSpeed : normalSpeed;
        Save();
    }

    void Load()
    {
        if (!PlayerPrefs.HasKey("BattleReportSpeed"))
        {
            // 保存されてない場合は等速再生に設定しておく
            SetDoubleSpeed(false);
            return;
        }

        this.Speed = PlayerPrefs.GetFloat("BattleReportSpeed");
    }

    void Save()
    {
        PlayerPrefs.SetFloat("BattleReportSpeed", this.Speed);
        PlayerPrefs.Save();
    }
}
