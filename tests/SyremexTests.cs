/*
 * Runs ExternalInterface calls against an in-process server on a free loopback port. Each call is
 * checked by the reply XML it returns and by the rows the server recorded. xUnit creates a fresh
 * instance per test, so every test has its own server, started in the constructor and stopped in
 * Dispose. Rows grow in call order, so Row(n) is the n-th row stored. Errors come back as reply
 * text rather than exceptions.
 */
using System;
using System.IO;
using System.Xml;
using SYREMEX;
using SyremexStub;
using Xunit;

public class SyremexTests : IDisposable
{
	readonly SyremexServer server;
	readonly ExternalInterface ei;
	readonly string url;

	public SyremexTests()
	{
		// The port is read back from the URL, so the server listens exactly where the client
		// connects.
		url = "http://localhost:" + Net.FreePort();
		// The server accepts only this user and password, which is why a client with another
		// password is refused.
		server = new SyremexServer(new Uri(url).Port, "camx", "op", "secret");
		server.Start();
		ei = new ExternalInterface(url, "camx", "op", "secret");
	}

	public void Dispose()
	{
		server.Stop();
	}

	static XmlElement Reply(string text)
	{
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(text);
		return doc.DocumentElement;
	}

	XmlElement Row(int rowId)
	{
		// Row ids start at 1 while the list starts at 0.
		return server.Rows[rowId - 1];
	}

	[Fact]
	public void JobLoads_lists_the_workflow_rows_of_station_and_workflow()
	{
		Assert.Equal("OK", Reply(ei.Workflow("WF-1", "t", "BEND1", "10", "2", "1", "RELEASED", "anna")).GetAttribute("status"));
		// One row differs by workflow and one by station. Neither matches the filter, which leaves
		// a single child in the reply.
		ei.Workflow("WF-2", "t", "BEND1", "5", "0", "0", "RELEASED", "anna");
		ei.Workflow("WF-1", "t", "SLIT1", "5", "0", "0", "RELEASED", "anna");

		XmlElement reply = Reply(ei.JobLoads("BEND1", "WF-1", "2026-01-01 00:00", "2026-12-31 00:00"));

		Assert.Equal("GetWorkflows", reply.GetAttribute("command"));
		XmlElement row = (XmlElement)reply.SelectSingleNode("WorkflowDetailUpdate");
		Assert.Equal(1, reply.ChildNodes.Count);
		Assert.Equal(new[] { "1", "10", "2", "1", "anna" }, new[] { row.GetAttribute("rowId"), row.GetAttribute("qty_Started"),
			row.GetAttribute("qty_Completed"), row.GetAttribute("qty_Failed"), row.GetAttribute("changedBy") });
	}

	[Fact]
	public void Production_reports_carry_the_quantities_of_their_kind()
	{
		ei.JobStart("t", "BEND1", "P-1", "J-1", "7");
		ei.JobComplete("t", "BEND1", "P-1", "J-1", "7", "90");
		ei.PanelComplete("t", "BEND1", "P-1", "PN-1", "1", "12");

		string[] Counts(XmlElement r)
		{
			return new[] { r.GetAttribute("activity"), r.GetAttribute("qtyStarted"), r.GetAttribute("qtyCompleted"),
				r.GetAttribute("qtyFailed"), r.GetAttribute("elaspedTime") };
		}
		// JobStart with quantity 7 stores 7 started and 0 completed. JobComplete stores 7 started
		// and 7 completed, plus the elapsed 90.
		Assert.Equal(new[] { "ItemWorkStart", "7", "0", "0", "0" }, Counts(Row(1)));
		Assert.Equal(new[] { "ItemWorkComplete", "7", "7", "0", "90" }, Counts(Row(2)));
		Assert.Equal(new[] { "PanelComplete", "1", "1", "0", "12" }, Counts(Row(3)));
		Assert.Equal("J-1", Row(2).GetAttribute("instanceId"));
	}

	[Fact]
	public void PanelAbort_files_the_panel_as_failed_and_returns_the_defect_reply()
	{
		// One abort stores two rows: a ProductionStore row with all 3 panels failed, and a
		// RepairStore row. The reply belongs to the second row.
		XmlElement reply = Reply(ei.PanelAbort("t", "BEND1", "P-1", "PN-2", "3", "7", "SCRATCH"));

		Assert.Equal(2, server.Rows.Count);
		Assert.Equal(new[] { "ProductionStore", "3", "0", "3" }, new[] { Row(1).Name, Row(1).GetAttribute("qtyStarted"),
			Row(1).GetAttribute("qtyCompleted"), Row(1).GetAttribute("qtyFailed") });
		Assert.Equal("RepairStore", reply.GetAttribute("command"));
		Assert.Equal("2", ((XmlElement)reply.FirstChild).GetAttribute("rowId"));
		Assert.Equal(new[] { "SCRATCH", "3", "op" }, new[] { Row(2).GetAttribute("defectCode"), Row(2).GetAttribute("quantity"),
			Row(2).GetAttribute("changedBy") });
	}

	[Fact]
	public void Alarms_and_events_are_always_sent_active_with_their_alert_type()
	{
		ei.Alarm("t", "BEND1", "A-1", "9", "Guard open", "CLEARED");
		// Both calls pass CLEARED, yet each row is stored ACTIVE. The user comes from the client's
		// login, not from an argument.
		XmlElement reply = Reply(ei.Event("t", "BEND1", "W-1", "4", "Tool wear", "CLEARED"));

		Assert.Equal("AlertStore", reply.GetAttribute("command"));
		Assert.Equal(new[] { "EquipmentAlarm", "PERSONALSAFETY", "ACTIVE", "9", "op" }, new[] { Row(1).GetAttribute("activity"),
			Row(1).GetAttribute("alerType"), Row(1).GetAttribute("statusCode"), Row(1).GetAttribute("alertInstanceId"), Row(1).GetAttribute("userId") });
		Assert.Equal(new[] { "EquipmentWarning", "ITEMSAFETY", "ACTIVE" }, new[] { Row(2).GetAttribute("activity"),
			Row(2).GetAttribute("alerType"), Row(2).GetAttribute("statusCode") });
	}

	[Fact]
	public void Parameter_sends_the_reading_with_zero_limits()
	{
		XmlElement reply = Reply(ei.Parameter("SetPoint", "t", "BEND1", "PRESSURE", "HYDRAULIC", "180", "bar", "3", "Main"));

		Assert.Equal("ParameterDataStore", reply.GetAttribute("command"));
		// Only the reading and its units are sent. The from-value is empty and every limit is "0".
		Assert.Equal(new[] { "180", "bar", "", "0", "0", "0", "0" }, new[] { Row(1).GetAttribute("parameterValue"),
			Row(1).GetAttribute("parameterUnits"), Row(1).GetAttribute("fromParameterValue"), Row(1).GetAttribute("nominal"),
			Row(1).GetAttribute("minimum"), Row(1).GetAttribute("maximum"), Row(1).GetAttribute("increment") });
	}

	[Fact]
	public void CoilUsage_books_linear_feet_at_the_machine()
	{
		XmlElement reply = Reply(ei.CoilUsage("t", "COIL-7", "412", "250", "BEND1", "anna"));

		Assert.Equal("ItemInventoryUpdate", reply.GetAttribute("command"));
		Assert.Equal(new[] { "COIL-7", "LINEARFEET", "412", "250", "BEND1", "anna" }, new[] { Row(1).GetAttribute("itemInstanceId"),
			Row(1).GetAttribute("itemUnits"), Row(1).GetAttribute("weight"), Row(1).GetAttribute("itemQuantity"),
			Row(1).GetAttribute("location"), Row(1).GetAttribute("changedBy") });
	}

	[Fact]
	public void Optimizer_feedback_stores_production_then_returns_the_blank_update_reply()
	{
		// Each feedback call stores two rows, so after two calls there are four. The reply names
		// row 4, the blank row of the slit call.
		ei.OptCutFeedback("t", "BEND1", "WHITE", "2400", "5", "PN-3", "P-1", "WF-1", "anna");
		XmlElement reply = Reply(ei.OptSlitFeedback("t", "SLIT1", "RED", "1200", "3", "PN-4", "P-1", "WF-1", "anna"));

		Assert.Equal(4, server.Rows.Count);
		Assert.Equal(new[] { "OptCutComplete", "5", "5", "1" }, new[] { Row(1).GetAttribute("activity"), Row(1).GetAttribute("qtyStarted"),
			Row(1).GetAttribute("qtyCompleted"), Row(1).GetAttribute("laneList") });
		Assert.Equal(new[] { "OptSlitComplete", "0" }, new[] { Row(3).GetAttribute("activity"), Row(3).GetAttribute("laneList") });
		Assert.Equal("OptimizeBlankUpdate", reply.GetAttribute("command"));
		XmlElement blank = (XmlElement)reply.FirstChild;
		Assert.Equal(new[] { "4", "RED", "1200", "COMPLETE", "anna" }, new[] { blank.GetAttribute("rowId"), blank.GetAttribute("unitColor"),
			blank.GetAttribute("unitLength"), blank.GetAttribute("status"), blank.GetAttribute("changedBy") });
		Assert.Equal(new[] { "3", "WF-1", "P-1" }, new[] { blank.GetAttribute("unitQty"), blank.GetAttribute("workflow"), blank.GetAttribute("profile") });
	}

	[Fact]
	public void Defects_name_the_reporting_user_only_without_a_reason()
	{
		ei.DefectInput("t", "BEND1", "BENDING", "PN-5", "1", "DENT", "corner");
		XmlElement reply = Reply(ei.DefectReasonInput("t", "BEND1", "BENDING", "PN-6", "2", "CRACK", "TOOL", "Beam", "R1", "bend 2"));

		Assert.Equal("RepairStore", reply.GetAttribute("command"));
		// Without a reason, both userId and changedBy carry the login. With a reason, userId stays
		// empty and only changedBy does.
		Assert.Equal(new[] { "DefectInput", "op", "op", "DENT", "", "BENDING", "corner" }, new[] { Row(1).GetAttribute("activity"),
			Row(1).GetAttribute("userId"), Row(1).GetAttribute("changedBy"), Row(1).GetAttribute("defectCode"),
			Row(1).GetAttribute("reasonCode"), Row(1).GetAttribute("itemProcess"), Row(1).GetAttribute("comment") });
		Assert.Equal(new[] { "", "op", "TOOL", "Beam", "R1", "2" }, new[] { Row(2).GetAttribute("userId"), Row(2).GetAttribute("changedBy"),
			Row(2).GetAttribute("reasonCode"), Row(2).GetAttribute("componentId"), Row(2).GetAttribute("refDesList"), Row(2).GetAttribute("quantity") });
	}

	[Fact]
	public void DoCmd_masks_the_password_in_what_it_logs()
	{
		// Console output is redirected to capture the log, and `finally` restores it even if the
		// call throws.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			ei.Alarm("t", "BEND1", "A-1", "1", "x", "ACTIVE");
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("Starting DoCmd:<InterfaceExecutionRequest userid=\"op\" password=\"****\">", log.ToString());
		Assert.DoesNotContain("secret", log.ToString());
		// The request still went through with the real password: one row was stored, and only the
		// log text is masked.
		Assert.Single(server.Rows);
	}

	[Fact]
	public void A_wrong_password_is_refused_and_nothing_is_recorded()
	{
		XmlElement reply = Reply(new ExternalInterface(url, "camx", "op", "guess").JobStart("t", "BEND1", "P-1", "J-1", "1"));

		Assert.Equal("REFUSED", reply.GetAttribute("status"));
		Assert.Empty(server.Rows);
	}

	[Fact]
	public void An_unreachable_server_comes_back_as_in_band_error_text()
	{
		// Nothing listens on this fresh port, so the connection fails, and the call returns the
		// error as text instead of throwing.
		string reply = new ExternalInterface("http://localhost:" + Net.FreePort(), "camx", "op", "secret").CoilUsage("t", "C", "1", "1", "B", "u");

		Assert.StartsWith("DoCmd:ErrorEventArgs:System.Net.WebException", reply);
	}
}
