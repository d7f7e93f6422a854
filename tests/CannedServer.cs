/*
 * Serves one fixed reply text to every HTTP request on a free local port, so tests can hand the
 * client replies that CirmServer never gives.
 */
using System;
using System.Net;
using System.Text;
using System.Threading;

/// <summary>Answers every request with one given text, for replies that the stand-ins never give.</summary>
sealed class CannedServer : IDisposable
{
	readonly HttpListener listener = new HttpListener();
	public readonly string Url;

	public CannedServer(string reply)
	{
		Url = "http://localhost:" + Net.FreePort() + "/";
		listener.Prefixes.Add(Url);
		listener.Start();
		// GetContext throws once Dispose closes the listener, and the empty catch turns that into
		// the end of this background thread.
		new Thread(() =>
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = listener.GetContext();
					byte[] data = Encoding.UTF8.GetBytes(reply);
					context.Response.OutputStream.Write(data, 0, data.Length);
					context.Response.Close();
				}
			}
			catch (Exception)
			{
			}
		}) { IsBackground = true }.Start();
	}

	public void Dispose()
	{
		listener.Close();
	}
}
