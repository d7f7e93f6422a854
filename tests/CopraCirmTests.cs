/*
 * Runs CopraCirmInterface, whose connection, settings and log live in static fields, against a
 * fresh CirmServer per test and checks its return codes, log, config and feedback files and what
 * reaches the server. NewCopra in the constructor resets the static log and writes a config for an
 * online station; tests that need other settings call Config again before Init. Modal dialogs are
 * answered through Dialogs.Answer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CopraCIRMLib;
using Xunit;

public class CopraCirmTests : IDisposable
{
	readonly CirmStandIn cirm = new CirmStandIn();
	readonly CopraCirmInterface copra = new CopraCirmInterface();
	/// <summary>
	/// A folder of its own for each test, so feedback files from other tests never show up in the
	/// counts.
	/// </summary>
	readonly string feedback = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

	public CopraCirmTests()
	{
		cirm.NewCopra(feedback);
	}

	bool closed;

	/// <summary>Closes as the host does, once; Dispose closes what a test left open.</summary>
	bool Close()
	{
		closed = true;
		return copra.Close();
	}

	public void Dispose()
	{
		if (!closed)
			Close();
		cirm.Dispose();
	}

	static string Log()
	{
		// The log is still held open for writing, so it is flushed first and opened with
		// FileShare.ReadWrite to be read beside the writer.
		CopraCirmInterface.logfile.Flush();
		using (StreamReader reader = new StreamReader(new FileStream(CopraCirmInterface.logfile.logdebugfilepath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
			return reader.ReadToEnd();
	}

	string[] Received(string root)
	{
		// The identifier on the first child of each received request with the given root element,
		// one entry per request.
		return cirm.Server.Received.Where(r => r.Name == root).Select(r => (string)r.Elements().First().Attribute("identifier")).ToArray();
	}

	[Fact]
	public void Init_online_signs_in_and_Close_ends_the_log()
	{
		Assert.True(copra.Init());
		Assert.True(copra.IsOnline());
		Assert.Contains("*** CIRM Authentication successful at: " + cirm.Address + " on machine: BEND1", Log());
		Assert.Empty(Directory.GetFiles(feedback));

		Assert.True(Close());
		// Close has released the log here, so a plain ReadAllText can open it.
		Assert.Contains("CIRM Shutdown", File.ReadAllText(CopraCirmInterface.logfile.logdebugfilepath));
	}

	[Fact]
	public void Init_offline_writes_a_feedback_file_that_Close_completes()
	{
		cirm.Config("bend1-pw", false, feedback);

		Assert.True(copra.Init());
		Assert.False(copra.IsOnline());
		Assert.Empty(cirm.Server.Received);
		Assert.True(Close());

		string file = Directory.GetFiles(feedback).Single();
		// The name is the local date and time to the minute followed by the sendFileName from the
		// config.
		Assert.Matches(@"^\d{4}-\d\d-\d\d-\d\d-\d\d_feedback\.xml$", Path.GetFileName(file));
		Assert.EndsWith("<COPRA_CB2D_XMLFeedback />", File.ReadAllText(file));
	}

	[Fact]
	public void Close_completes_the_feedback_file_after_a_second_Init_and_a_switch_online()
	{
		cirm.Config("bend1-pw", false, feedback);
		List<string> captions;

		Assert.True(copra.Init());
		// The second Init opens no dialog, which the empty captions prove; Dialogs.Close would
		// only answer one if it appeared.
		Assert.True(Dialogs.Answer(() => copra.Init(), out captions, Dialogs.Close));
		Assert.Empty(captions);
		// OK in the credentials dialog with the configured password takes the interface online.
		Assert.True(Dialogs.Answer(() => copra.Credentials(), out captions, Dialogs.Ok));
		Assert.True(copra.IsOnline());
		Assert.True(Close());

		// Every feedback file, however many the two Inits left, must end with the empty root
		// element.
		Assert.All(Directory.GetFiles(feedback), file => Assert.EndsWith("<COPRA_CB2D_XMLFeedback />", File.ReadAllText(file)));
	}

	[Fact]
	public void A_refused_login_opens_the_dialog_and_its_OK_signs_in_and_saves_the_new_password()
	{
		cirm.Config("old-pw", true, feedback);
		List<string> captions;

		bool init = Dialogs.Answer(() => copra.Init(), out captions, form =>
		{
			Assert.Equal("old-pw", ((FormCredentials)form).textBoxPassword.Text);
			((FormCredentials)form).textBoxPassword.Text = "bend1-pw";
			Dialogs.Ok(form);
		});

		Assert.True(init);
		Assert.True(copra.IsOnline());
		// Two AuthenticateRequests reach the server, the refused one first and then the one with
		// the password typed into the dialog.
		Assert.Equal(new[] { "INVALID", "VALID" }, cirm.Server.Received.Where(r => r.Name == "AuthenticateRequest").Select(r => (string)r.Attribute("password") == "bend1-pw" ? "VALID" : "INVALID"));
		Assert.Contains("<password>bend1-pw</password>", File.ReadAllText(CopraCirmInterface.configFile));
		Assert.Equal(0, copra.JobLoads("F-1001", out _, out _, out _, out _, out _, out _, out _, out _));
	}

	[Fact]
	public void Cancel_in_the_dialog_goes_offline_without_saving()
	{
		cirm.Config("old-pw", true, feedback);
		List<string> captions;

		Assert.False(Dialogs.Answer(() => copra.Init(), out captions, Dialogs.Cancel));

		Assert.Equal(new[] { "CIRM Credentials" }, captions);
		Assert.False(copra.IsOnline());
		Assert.Contains("<password>old-pw</password>", File.ReadAllText(CopraCirmInterface.configFile));
	}

	[Fact]
	public void Credentials_shows_a_refused_login_and_signs_in_with_the_corrected_one()
	{
		copra.Init();
		List<string> captions;

		bool ok = Dialogs.Answer(() => copra.Credentials(), out captions,
			form => { ((FormCredentials)form).textBoxPassword.Text = "guess"; Dialogs.Ok(form); },
			Dialogs.Close,
			form => { ((FormCredentials)form).textBoxPassword.Text = "bend1-pw"; Dialogs.Ok(form); });

		Assert.True(ok);
		// After a refused OK an error box opens, and once it is closed the credentials dialog
		// comes back for a second try.
		Assert.Equal(new[] { "CIRM Credentials", "Error CIRM", "CIRM Credentials" }, captions);
		Assert.True(copra.IsOnline());
	}

	[Fact]
	public void Authenticate_and_CheckOnlineConnection_report_the_service()
	{
		copra.Init();

		Assert.False(copra.Authenticate("guess"));
		Assert.True(copra.Authenticate("bend1-pw"));
		Assert.True(copra.CheckOnlineConnection(false));
		cirm.Server.Stop();
		// With the server stopped the check returns false and logs the exception instead of
		// throwing.
		Assert.False(copra.CheckOnlineConnection(false));
		Assert.Contains("*** CheckOnlineConnection. Exception: ", Log());
	}

	[Fact]
	public void JobLoads_gives_the_first_job_found_or_minus_one()
	{
		copra.Init();

		Assert.Equal(0, copra.JobLoads("F-1001", out string profile, out int quantity, out string color, out string metal,
			out double thickness, out double length, out double width, out string workId));
		Assert.Equal(new object[] { "P-100", 3, "White", "Aluminium", 0.7, 2500.0, 166.5, "W-1001" },
			new object[] { profile, quantity, color, metal, thickness, length, width, workId });
		// An unknown job gives -1 and an error line in the log; its out values are not checked.
		Assert.Equal(-1, copra.JobLoads("F-404", out profile, out quantity, out color, out metal, out thickness, out length, out width, out workId));
		Assert.Contains("*** ERROR JobLoads. No job found for jobId: F-404", Log());
	}

	[Fact]
	public void JobLoadsList_reads_the_date_range_and_falls_back_to_a_century_each_way()
	{
		copra.Init();

		int count = copra.JobLoadsList("2026-12-15 00:00", "2026-12-15 23:59", out string[] jobIds, out _, out int[] quantities,
			out _, out _, out double[] thickness, out double[] length, out double[] width, out string[] workIds);
		Assert.Equal(1, count);
		Assert.Equal(new object[] { "F-1002", 2, 0.5, 3000.0, 333.0, "W-1002" }, new object[] { jobIds[0], quantities[0], thickness[0], length[0], width[0], workIds[0] });

		// An empty from and a day-first end date still give all three fold jobs, the fallback the
		// test name describes.
		Assert.Equal(3, copra.JobLoadsList("", "15.12.2026", out jobIds, out _, out _, out _, out _, out _, out _, out _, out _));
		Assert.Equal(new[] { "F-1001", "F-1002", "F-1003" }, jobIds);
		cirm.Server.Stop();
		// Once the server is gone the list call yields zero and empty arrays rather than an
		// exception.
		Assert.Equal(0, copra.JobLoadsList("", "", out jobIds, out _, out _, out _, out _, out _, out _, out _, out _));
		Assert.Empty(jobIds);
	}

	[Fact]
	public void GetProfiles_gives_and_logs_each_geometry()
	{
		copra.Init();

		com.zenlario.cirm.Profile profile = copra.GetProfiles("P-100").Single();

		Assert.Equal("Drip edge", profile.profileName);
		Assert.Contains("<Hem id=\"Hem1\"", profile.geometry);
		Assert.Contains("*** GetProfiles Nr.0: ", Log());
		Assert.Contains("<Arc id=\"Arc1\"", Log());
	}

	[Fact]
	public void Tracking_calls_send_one_message_a_piece()
	{
		copra.Init();

		// Counts act per piece: 3 starts, 2 completions and 1 defect give 3, 2 and 1 stores, and
		// an abort with 0 gives none, as the Stored list below shows.
		Assert.Equal(0, copra.ItemWorkStart("W-1001", 3));
		Assert.Equal(0, copra.ItemWorkComplete("W-1001", 2));
		Assert.Equal(0, copra.ItemDefect("W-1001", 1, "D-7", "Scratch"));
		Assert.Equal(0, copra.ItemWorkAbort("W-1002", 0));
		Assert.Equal(0, copra.EquipmentAlert("SAFETY", "17", "ALERT17", false));
		Assert.Equal(0, copra.EquipmentChangeState("SET-UP"));
		Assert.Equal(0, copra.EquipmentChangeState("PRODUCING"));

		Assert.Equal(new[] { "ItemWorkStartStore", "ItemWorkStartStore", "ItemWorkStartStore", "ItemWorkCompleteStore", "ItemWorkCompleteStore",
			"ItemDefectStore", "StationAlertStore", "StationStateStore", "StationStateStore" }, cirm.Server.Stored.Select(s => s.Name.LocalName));
		Assert.Equal(new[] { "D-7", "", "Scratch" }, new[] { "code", "itemDefectId", "itemDefectName" }.Select(a => (string)cirm.Server.Stored[5].Attribute(a)));
		Assert.Equal(new[] { "false", "ALERT17", "17", "not used", "SAFETY" }, new[] { "active", "code", "stationAlertId", "stationAlertName", "type" }.Select(a => (string)cirm.Server.Stored[6].Attribute(a)));
		// The second state change names the first one as its previous state.
		Assert.Equal(new[] { "PRODUCING", "SET-UP" }, new[] { "currentState", "previousState" }.Select(a => (string)cirm.Server.Stored[8].Attribute(a)));
		Assert.Contains("*** SendItemDefect success. code: D-7 identifier: W-1001 itemDefectName: Scratch", Log());
	}

	[Fact]
	public void Per_piece_sends_stop_at_the_first_failure()
	{
		copra.Init();

		// W-404 is unknown, so each call with a count of 3 gives -1 after a single request:
		// Received shows one identifier per request type.
		Assert.Equal(-1, copra.ItemWorkStart("W-404", 3));
		Assert.Equal(-1, copra.ItemWorkComplete("W-404", 3));
		Assert.Equal(-1, copra.ItemDefect("W-404", 3, "D", "x"));
		Assert.Equal(-1, copra.ItemWorkAbort("W-404", 3));

		Assert.Equal(new[] { "W-404" }, Received("ItemWorkStartsStore"));
		Assert.Equal(new[] { "W-404" }, Received("ItemWorkCompletesStore"));
		Assert.Equal(new[] { "W-404" }, Received("ItemDefectsStore"));
		Assert.Equal(new[] { "W-404" }, Received("ItemWorkAbortsStore"));
		Assert.Contains("*** ERROR SendItemWorkAbort: com.zenlario.cirm.CIRMCommException", Log());
	}

	[Fact]
	public void A_failed_state_change_still_becomes_the_previous_state()
	{
		copra.Init();
		copra.EquipmentChangeState("SET-UP");
		cirm.Server.Stop();

		Assert.Equal(-1, copra.EquipmentChangeState("MALFUNCTION"));
		Assert.Equal(-1, copra.EquipmentAlert("SAFETY", "1", "A", true));
		// A second server on another port, the config pointed at it and a fresh Init; the failed
		// MALFUNCTION change arrives as the previous state.
		using (CirmStandIn again = new CirmStandIn())
		{
			again.Config("bend1-pw", true, feedback);
			copra.Init();
			Assert.Equal(0, copra.EquipmentChangeState("PRODUCING"));
			Assert.Equal("MALFUNCTION", (string)again.Server.Stored.Single().Attribute("previousState"));
		}
	}

	[Fact]
	public void CheckResult_maps_the_response_code_and_keeps_the_response_when_debugging()
	{
		copra.Init();

		// RETURN maps to 1, NO ERROR to 0, ERROR to -1, a reply holding ERROR and NO DATA
		// responses to -2, an unknown code to 0 and non-XML text to -3.
		Assert.Equal("1", CopraCirmInterface.CheckResult("<Response code=\"RETURN\"/>"));
		Assert.Equal("0", CopraCirmInterface.CheckResult("<Response code=\"NO ERROR\"/>"));
		Assert.Equal("-1", CopraCirmInterface.CheckResult("<Response code=\"ERROR\"/>"));
		Assert.Equal("-2", CopraCirmInterface.CheckResult("<Reply><Response code=\"ERROR\"/><Response message=\"m\" code=\"NO DATA\"/></Reply>"));
		Assert.Equal("0", CopraCirmInterface.CheckResult("<Response code=\"LATER\"/>"));
		Assert.Equal("-3", CopraCirmInterface.CheckResult("Error: service down"));
		// With debug on in the config, the last XML response is written re-serialised under
		// CIRM/log relative to the working directory.
		Assert.Equal("<Response code=\"LATER\" />", File.ReadAllText("CIRM/log/DebugHtmlResponse.xml"));
	}

	[Fact]
	public void FileDateTime_gives_month_day_hour_minute_and_second()
	{
		DateTime before = DateTime.Now;
		string text = CopraCirmInterface.FileDateTime();
		DateTime after = DateTime.Now;

		// The clock may tick over between the two readings, so the text may match either.
		Assert.Contains(text, new[] { before.ToString("MMddHHmmss"), after.ToString("MMddHHmmss") });
	}

	[Fact]
	public void LogFile_writes_a_dated_log_and_starts_a_new_one_on_a_new_day()
	{
		string folder = feedback + "/", date = DateTime.Now.ToString("MM-dd-yy");
		// Each log line ends in a tab, the level and a tab before the message text.
		LogFile log = new LogFile(false);
		log.CreateNewLogFileIfNotExist(folder);
		log.WriteError("first");
		log.Close();
		Assert.EndsWith("\tERROR:\tfirst", File.ReadAllLines(folder + "CB2D_CIRM_" + date + ".log").Last());

		log = new LogFile(folder, true);
		log.WriteDebug("before midnight");
		// Setting the private LastDate to yesterday by reflection makes the next write act as the
		// first of a new day.
		typeof(LogFile).GetField("LastDate", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(log, DateTime.Now.AddDays(-1));
		log.WriteWarning("after midnight");
		log.Close();
		// The rollover is noted as the second line of the JobLoads log, and the new log takes an
		// upper-case .LOG extension.
		Assert.Equal("New logfile created: " + folder + "CB2D_CIRM_" + date + ".LOG", File.ReadAllLines(folder + "CIRM_JobLoads_" + date + ".log")[1]);
		Assert.EndsWith("\tWARNING:\tafter midnight", File.ReadAllText(folder + "CB2D_CIRM_" + date + ".LOG").TrimEnd());

		// The first three values come out as the successful, warning and error counts of received
		// messages.
		LogFile.LogStatistics("5", "1", "0", "2", "days", "01:02:03", "0.5", "", "", folder);
		Assert.Contains("Messages Received:\tSuccessful:\t5\tWarning:\t1\tErrors:\t0", File.ReadAllText(folder + "statistics.txt"));
	}
}
