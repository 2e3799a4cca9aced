// Stand-in for UniWebViewMessage of the UniWebView plug-in: a URL the web view was asked to open,
// parsed into its scheme, path and query arguments (URL-decoded).
using System;
using System.Collections.Generic;
using System.Net;

public struct UniWebViewMessage
{
	public string rawMessage { get; private set; }
	public string scheme { get; private set; }
	public string path { get; private set; }
	public Dictionary<string, string> args { get; private set; }

	public UniWebViewMessage(string rawMessage) : this()
	{
		this.rawMessage = rawMessage;
		string rest = rawMessage ?? string.Empty;

		int schemeEnd = rest.IndexOf("://", StringComparison.Ordinal);
		int schemeLength = 3;
		if (schemeEnd < 0)
		{
			schemeEnd = rest.IndexOf(':');
			schemeLength = 1;
		}
		if (schemeEnd > 0)
		{
			scheme = rest.Substring(0, schemeEnd);
			rest = rest.Substring(schemeEnd + schemeLength);
		}
		else
		{
			scheme = string.Empty;
		}

		string query = string.Empty;
		int queryStart = rest.IndexOf('?');
		if (queryStart >= 0)
		{
			query = rest.Substring(queryStart + 1);
			rest = rest.Substring(0, queryStart);
		}
		int fragmentStart = (queryStart >= 0 ? query : rest).IndexOf('#');
		if (fragmentStart >= 0)
		{
			if (queryStart >= 0) query = query.Substring(0, fragmentStart);
			else rest = rest.Substring(0, fragmentStart);
		}
		path = Uri.UnescapeDataString(rest);

		args = new Dictionary<string, string>();
		foreach (string pair in query.Split('&'))
		{
			if (pair.Length == 0) continue;
			int equals = pair.IndexOf('=');
			string key = equals >= 0 ? pair.Substring(0, equals) : pair;
			string value = equals >= 0 ? pair.Substring(equals + 1) : string.Empty;
			args[WebUtility.UrlDecode(key)] = WebUtility.UrlDecode(value);
		}
	}
}
