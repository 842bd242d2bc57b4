namespace CyveTor.Plugins.Common
{
	/// <summary>
	/// Resource ids that each plug-in's designer assigns.
	/// </summary>
	public partial class Resource
	{
		public partial class String
		{
			public static int app_name;
		}
	}
}
