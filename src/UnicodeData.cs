/*
 * Declares three static arrays, shared by every instance, which stay null until assigned.
 */
namespace Characters
{
	public partial class UnicodeData
	{
		public UnicodeData ()
		{
		}

		public static int[] Codepoint;
		public static string[] Category;
		public static string[] Description;
	}
}
