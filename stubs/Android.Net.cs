// Stands in for Android's Android.Net: a content URI.
namespace Android.Net
{
	public class Uri
	{
		private readonly string m_Value;

		internal Uri(string value)
		{
			m_Value = value;
		}

		public static Uri WithAppendedPath(Uri baseUri, string pathSegment)
		{
			return new Uri(baseUri.m_Value + "/" + System.Uri.EscapeDataString(pathSegment));
		}

		public override string ToString()
		{
			return m_Value;
		}
	}
}
