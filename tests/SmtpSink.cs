/*
 * Plays the server side of one SMTP conversation on loopback port 25. A background thread accepts
 * a single client and answers every command with a fixed success code. It collects the lines
 * between DATA and a lone dot. Message waits until that text arrives or five seconds pass, then
 * returns it, or null on timeout.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>Takes one mail on localhost port 25 (where SendMail sends without an account) and keeps its text.</summary>
sealed class SmtpSink : IDisposable
{
	readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 25);
	readonly ManualResetEvent received = new ManualResetEvent(false);
	string message;

	public SmtpSink()
	{
		listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public string Message
	{
		get
		{
			received.WaitOne(5000);
			return message;
		}
	}

	void Serve()
	{
		try
		{
			using (TcpClient client = listener.AcceptTcpClient())
			{
				StreamReader reader = new StreamReader(client.GetStream());
				StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
				writer.WriteLine("220 localhost");
				StringBuilder data = null;
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					// After DATA, every line except a lone "." is kept as sent, and the dot ends
					// the message.
					if (data != null && line != ".")
						data.AppendLine(line);
					else if (data != null)
					{
						message = data.ToString();
						received.Set();
						data = null;
						writer.WriteLine("250 queued");
					}
					else if (line.StartsWith("DATA"))
					{
						data = new StringBuilder();
						writer.WriteLine("354 end with .");
					}
					else if (line.StartsWith("QUIT"))
					{
						writer.WriteLine("221 bye");
						break;
					}
					else
						writer.WriteLine("250 ok");
				}
			}
		}
		catch (Exception)
		{
		}
	}

	public void Dispose()
	{
		// Stopping the listener makes a still-pending accept throw, and the empty catch absorbs
		// it.
		listener.Stop();
	}
}
