using System.Runtime.Versioning;

namespace evveVan.Engine
{
	internal class Converters
	{
		public unsafe static string MakeNetString(sbyte* s)
		{
			string text = null;
			if (s == (sbyte*)0)
			{
				return text;
			}
			return Module1.edn(s);
		}
	}
}
