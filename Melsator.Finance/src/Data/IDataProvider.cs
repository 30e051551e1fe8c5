namespace Melsator.Finance.DataProvider
{
	/// <summary>
	/// Price series of one symbol, one value per bar: DATE (OA date), OPEN, HIGH, LOW, CLOSE,
	/// VOLUME.
	/// </summary>
	public interface IDataProvider
	{
		double[] this[string name] { get; }
		int Count { get; }
	}
}
