/*
 * Four data-collection kinds with implicit values 0 through 3.
 */
namespace GarsaVik.DataCollection
{
	public enum DataCollectionType
	{
		ClickLog,
		DataCollectionLog,
		DeviceInfo,
		NotificationLog
	}
}
