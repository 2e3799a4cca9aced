/// <summary>
/// Read-only card number and three HP readings: maximum, start and end.
/// </summary>
public interface IDuelReportCard
{
    int CardNumber { get;  }
    int MaxHp { get;  }
    int StartHp { get;  }
    int EndHp { get; }
}
