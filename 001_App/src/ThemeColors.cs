/*
 * Builds a fixed palette of twenty-six colours by parsing the HTML-style colour strings returned
 * by Assets.ResourceKeys, once, when the class is first used. Every field is static, so callers
 * read ThemeColors.ColorNN directly and never need an instance.
 */
using System.Resources;
using VelriVia;
using SecureRENVOFENSystemTool.src;

namespace App {
	/// <summary>
	/// Holds only static state; the empty public constructor adds nothing, and an instance gives no
	/// access beyond the shared fields.
	/// </summary>
	internal class ThemeColors {
		public ThemeColors() {
		}

		/// <summary>
		/// Static field initialisers run in textual order before the type is first used. A string
		/// that ColorTranslator.FromHtml cannot parse therefore throws during type initialisation,
		/// and every later access to any ThemeColors field fails, not just this colour.
		/// </summary>
		public static System.Drawing.Color Color01 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IG());

		public static System.Drawing.Color Color02 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Ig());

		public static System.Drawing.Color Color03 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IH());

		public static System.Drawing.Color Color04 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Ih());

		public static System.Drawing.Color Color05 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.II());

		public static System.Drawing.Color Color06 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Ii());

		/// <summary>
		/// Each field reads exactly one key and no field depends on another, so changing the key
		/// behind one colour leaves all the others as they are.
		/// </summary>
		public static System.Drawing.Color Color07 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IJ());

		public static System.Drawing.Color Color08 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Ij());

		public static System.Drawing.Color Color09 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IK());

		public static System.Drawing.Color Color10 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Ik());

		public static System.Drawing.Color Color11 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IL());

		public static System.Drawing.Color Color12 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Il());

		public static System.Drawing.Color Color13 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IM());

		public static System.Drawing.Color Color14 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Im());

		public static System.Drawing.Color Color15 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IN());

		public static System.Drawing.Color Color16 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.In());

		public static System.Drawing.Color Color17 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IO());

		public static System.Drawing.Color Color18 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Io());

		public static System.Drawing.Color Color19 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IP());

		public static System.Drawing.Color Color20 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Ip());

		public static System.Drawing.Color Color21 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IQ());

		public static System.Drawing.Color Color22 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Iq());

		public static System.Drawing.Color Color23 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IR());

		public static System.Drawing.Color Color24 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Ir());

		public static System.Drawing.Color Color25 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.IS());

		public static System.Drawing.Color Color26 = System.Drawing.ColorTranslator.FromHtml(Assets.ResourceKeys.Is());
	
	}

}
