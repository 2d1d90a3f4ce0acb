/*
 * Builds an absolute URL from the scheme, host and port of the given context's request.
 */
using System;
using System.Web;

namespace CysaVex.Util
{
	public class Urls
	{
		// Nota: Usar esta función en lugar de VirtualPathUtilty.ToAbsolute()
		public static string ToAbsoluteUrl(HttpContext c, string relativeUrl)
		{
			if (c == null) throw new ArgumentException();
			if (String.IsNullOrEmpty(relativeUrl)) throw new ArgumentException();
			// "/a" becomes "~/a" and "a" becomes "~/a", so ToAbsolute always receives an
			// app-relative path.
			if (relativeUrl.StartsWith("/")) relativeUrl = relativeUrl.Insert(0, "~");
			if (!relativeUrl.StartsWith("~/")) relativeUrl = relativeUrl.Insert(0, "~/");
			var url = c.Request.Url;
			// The port is left out when it is the scheme's default.
			string port = url.IsDefaultPort ? String.Empty : ":" + url.Port;
			return String.Format("{0}://{1}{2}{3}", url.Scheme, url.Host, port, System.Web.VirtualPathUtility.ToAbsolute(relativeUrl));
		}
	}
}
