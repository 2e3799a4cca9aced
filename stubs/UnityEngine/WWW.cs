// Stand-in for the Unity engine: WWW makes the real HTTP request (GET, or POST with the given bytes
// and headers) on a worker thread; isDone/progress/text/bytes/error read its result. WWWForm builds a
// url-encoded form body.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_client = new HttpClient();

		readonly Task m_task;
		// As in Unity, a request is not seen done at the first look in the frame that started it.
		readonly int m_startFrame = Time.s_frameCount;
		bool m_looked;
		byte[] m_bytes = new byte[0];
		string m_error;

		public WWW(string url) : this(url, null, null) { }

		public WWW(string url, byte[] postData) : this(url, postData, null) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			var request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, url);
			if (postData != null)
			{
				request.Content = new ByteArrayContent(postData);
				request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
			}
			if (headers != null)
			{
				foreach (KeyValuePair<string, string> h in headers)
				{
					if (request.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
					{
						request.Content.Headers.Remove(h.Key);
						request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
					else request.Headers.TryAddWithoutValidation(h.Key, h.Value);
				}
			}
			m_task = Run(request);
		}

		async Task Run(HttpRequestMessage request)
		{
			try
			{
				using (HttpResponseMessage response = await s_client.SendAsync(request).ConfigureAwait(false))
				{
					byte[] body = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
					m_bytes = body;
					if (!response.IsSuccessStatusCode)
						m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				m_error = e.InnerException != null ? e.InnerException.Message : e.Message;
			}
			finally
			{
				request.Dispose();
			}
		}

		public bool isDone
		{
			get
			{
				if (!m_looked && Time.s_frameCount == m_startFrame)
				{
					m_looked = true;
					return false;
				}
				return m_task.IsCompleted;
			}
		}

		/// <summary>
		/// Only 0 or 1 here, as the body is not read in pieces; Unity's progress moves through
		/// fractions while a download runs.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }

		public string error { get { return isDone ? m_error : null; } }

		public byte[] bytes { get { return isDone ? m_bytes : new byte[0]; } }

		public string text { get { return isDone ? TextAsset.DecodeText(m_bytes) : ""; } }

		/// <summary>
		/// Does nothing here, so the request runs on to its end; Unity's Dispose aborts a download
		/// still in progress.
		/// </summary>
		public void Dispose() { }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

		public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }
	}

	public sealed class WWWForm
	{
		readonly StringBuilder m_body = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (m_body.Length > 0) m_body.Append('&');
			m_body.Append(WWW.EscapeURL(fieldName)).Append('=').Append(WWW.EscapeURL(value ?? ""));
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(m_body.ToString()); } }

		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
		}
	}
}
