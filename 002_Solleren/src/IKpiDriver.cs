/// <summary>
/// Session start and stop, plus logging of text events, KpiAction completions and priced payments.
/// </summary>
public interface IKpiDriver
{
	void Init();
	void StopSession();
	void StartSession();

	void LogEvent(string eventLog);
	void TargetComplete(KpiAction target);
	void ActionComplete(KpiAction target);
	void SendPayment(string strItemName, double item_price);
}
