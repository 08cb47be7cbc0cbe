using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Characters
{
	public partial class UnicodeData
	{
		/// <summary>
		/// Fills the arrays from Unicode's UnicodeData.txt, embedded at build time: one entry for
		/// each line in the basic range, with field 0 the code point, 2 the category and 1 the name.
		/// </summary>
		static UnicodeData ()
		{
			List<int> codepoints = new List<int> ();
			List<string> categories = new List<string> (), descriptions = new List<string> ();

			using (StreamReader reader = new StreamReader (typeof (UnicodeData).Assembly.GetManifestResourceStream ("UnicodeData.txt"))) {
				string line;
				while ((line = reader.ReadLine ()) != null) {
					string[] fields = line.Split (';');
					int codepoint = int.Parse (fields[0], NumberStyles.HexNumber);
					if (codepoint <= 0xFFFF) {
						codepoints.Add (codepoint);
						categories.Add (fields[2]);
						descriptions.Add (fields[1]);
					}
				}
			}

			Codepoint = codepoints.ToArray ();
			Category = categories.ToArray ();
			Description = descriptions.ToArray ();
		}
	}
}
