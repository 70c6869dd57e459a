/*
 * Tests whether a content type is in a replaceable array of accepted types by scanning it in
 * order.
 */
namespace BrivaVio
{
	public enum ContentType
	{
		HTML,
		CSS,
		JavaScript,
		PDF,
		Unsupported
	}
	
	internal class MimeComparer
	{
		private ContentType[] types;
		
		public MimeComparer(ContentType[] initialValues)
		{
			types = initialValues;
		}

		public ContentType[] ContentTypes
		{
			set{ types = value; }
			get{ return types; }
		}

		/// <summary>
		/// An empty array matches nothing.
		/// </summary>
		public bool IsMatch(ContentType t)
		{
			foreach(ContentType ct in types)
				if (ct == t)
					return true;

			return false;
		}
	}
}
