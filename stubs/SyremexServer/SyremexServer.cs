// Stand-in for the servlet server that SYREMEX.ExternalInterface posts to (the real server can't be had here).
// It listens on localhost, checks the userid and password on each InterfaceExecutionRequest, records the
// store and update commands with their attributes as sent, and answers GetWorkflows from the recorded
// WorkflowDetailUpdate rows. Usage: SyremexServer.exe <port> <servlet> <userid> <password>
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace SyremexStub
{
	public class SyremexServer
	{
		private static readonly string[] storeCommands = { "AlertStore", "ProductionStore", "ParameterDataStore", "RepairStore",
			"ItemInventoryUpdate", "WorkflowDetailUpdate", "OptimizeBlankUpdate" };

		private readonly HttpListener listener = new HttpListener();
		private readonly string servlet, userid, password;

		/// <summary>Every recorded command element, its rowId being its place in this list plus one.</summary>
		public readonly List<XmlElement> Rows = new List<XmlElement>();

		public SyremexServer(int port, string servlet, string userid, string password)
		{
			this.servlet = servlet;
			this.userid = userid;
			this.password = password;
			listener.Prefixes.Add("http://localhost:" + port + "/");
		}

		public static void Main(string[] args)
		{
			SyremexServer server = new SyremexServer(int.Parse(args[0]), args[1], args[2], args[3]);
			server.Start();
			Console.WriteLine("SYREMEX stand-in listening on http://localhost:" + args[0] + "/" + args[1]);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start()
		{
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string reply;
				int status = 200;
				if (context.Request.Url.AbsolutePath != "/" + servlet)
				{
					status = 404;
					reply = "no servlet at " + context.Request.Url.AbsolutePath;
				}
				else
				{
					string body = new StreamReader(context.Request.InputStream, Encoding.ASCII).ReadToEnd();
					try
					{
						reply = Execute(body);
					}
					catch (XmlException ex)
					{
						reply = Reply("ERROR", "", "request is no XML document: " + ex.Message).OuterXml;
					}
				}
				Console.WriteLine(reply);
				byte[] data = Encoding.UTF8.GetBytes(reply);
				context.Response.StatusCode = status;
				context.Response.ContentType = "text/xml";
				context.Response.ContentLength64 = data.Length;
				context.Response.OutputStream.Write(data, 0, data.Length);
				context.Response.Close();
			}
		}

		/// <summary>Does the work of one request document and gives back the reply document's text.</summary>
		public string Execute(string request)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(request);
			XmlElement root = doc.DocumentElement;
			XmlElement command = root.FirstChild as XmlElement;
			if (root.Name != "InterfaceExecutionRequest" || command == null)
			{
				return Reply("ERROR", root.Name, "expected an InterfaceExecutionRequest holding one command").OuterXml;
			}
			if (root.GetAttribute("userid") != userid || root.GetAttribute("password") != password)
			{
				return Reply("REFUSED", command.Name, "login refused for userid '" + root.GetAttribute("userid") + "'").OuterXml;
			}
			lock (Rows)
			{
				if (command.Name == "GetWorkflows")
				{
					return GetWorkflows(command).OuterXml;
				}
				if (Array.IndexOf(storeCommands, command.Name) < 0)
				{
					return Reply("ERROR", command.Name, "unknown command " + command.Name).OuterXml;
				}
				XmlElement row = (XmlElement)command.CloneNode(true);
				Rows.Add(row);
				row.SetAttribute("rowId", Rows.Count.ToString());
				XmlElement reply = Reply("OK", command.Name, command.Name + " recorded as row " + Rows.Count);
				reply.AppendChild(reply.OwnerDocument.ImportNode(row, true));
				return reply.OuterXml;
			}
		}

		/// <summary>The recorded WorkflowDetailUpdate rows whose workflow, stationId, statusCode and itemId
		/// equal the request's; an empty or missing request attribute matches any.</summary>
		private XmlElement GetWorkflows(XmlElement command)
		{
			XmlElement reply = Reply("OK", command.Name, "");
			int found = 0;
			foreach (XmlElement row in Rows)
			{
				if (row.Name == "WorkflowDetailUpdate"
					&& Matches(command.GetAttribute("workflow"), row.GetAttribute("workflow"))
					&& Matches(command.GetAttribute("stationId"), row.GetAttribute("stationId"))
					&& Matches(command.GetAttribute("status"), row.GetAttribute("statusCode"))
					&& Matches(command.GetAttribute("itemId"), row.GetAttribute("itemId")))
				{
					reply.AppendChild(reply.OwnerDocument.ImportNode(row, true));
					found++;
				}
			}
			reply.SetAttribute("message", found + " workflow rows found");
			return reply;
		}

		private static bool Matches(string wanted, string value)
		{
			return wanted == "" || wanted == value;
		}

		private static XmlElement Reply(string status, string command, string message)
		{
			XmlElement reply = new XmlDocument().CreateElement("InterfaceExecutionResponse");
			reply.SetAttribute("command", command);
			reply.SetAttribute("status", status);
			reply.SetAttribute("message", message);
			return reply;
		}
	}
}
