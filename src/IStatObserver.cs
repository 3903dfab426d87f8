/*
 * Receives one stat change: its type, whether initial, value and amount.
 */
using Shared.DataClass;

public interface IStatObserver
{
	void OnStatModified(StatType statType, bool isInitial, long value, long modifiedAmount);
}
