// Stands in for Android's Android.Runtime: there are no resource ids to update off a device.
namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		public static void UpdateIdValues()
		{
		}
	}
}
