/*
 * Writes a string to the current HTTP response. It wraps the string as a JSONP call only when the
 * request's "callback" query value passes the identifier pattern, and otherwise writes it bare.
 */
using System.Web;
using System.Text.RegularExpressions;

namespace SignIn.Presenters.LanServices
{
	public static class JsonpHelper
	{
		/// <summary>
		/// Accepts dot-separated JavaScript-style identifiers: "app.cb1" matches, but "alert(1)" or
		/// "a..b" do not.
		/// </summary>
		private static readonly Regex CallbackPattern = new Regex(@"^[A-Za-z_$][\w$]*(\.[A-Za-z_$][\w$]*)*$");

		public static void ResponseJsonp(string content)
		{
			var jsoncallbackName = HttpContext.Current.Request.QueryString["callback"];
			if (string.IsNullOrEmpty(jsoncallbackName) || !CallbackPattern.IsMatch(jsoncallbackName))
			{
				HttpContext.Current.Response.Write(content);
			}
			else
			{
				HttpContext.Current.Response.Write(string.Format("{0}({1})", jsoncallbackName, content));
			}
		}
	}
}
