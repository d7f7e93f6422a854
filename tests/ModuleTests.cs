/*
 * Calls Module1's entry points through raw pointers, NUL-terminated byte strings and
 * stack-allocated structs, and checks both their return codes and the buffers they fill. Each test
 * gets its own temporary folder and its own `cirm` object, and NewCopra runs against that folder
 * before any entry point is called. `cirm.Server` keeps the requests it received and the elements
 * it stored, which the sign-in and tracking tests inspect. Calls that may open a message box go
 * through Dialogs.Answer with a button to press, and the captions shown come back for checking.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CopraCIRMLib;
using Xunit;

/// <summary>Module1's entry points called the way the native bending program calls them.</summary>
public unsafe class ModuleTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new class instance for every test, so no two tests share this object or the
	/// folder below.
	/// </summary>
	readonly CirmStandIn cirm = new CirmStandIn();
	/// <summary>
	/// The Guid name keeps each test's files apart from other tests and other runs, and the folder
	/// exists once the field is initialised.
	/// </summary>
	readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

	public ModuleTests()
	{
		// This runs before every test body, so the Init calls in the tests work against what
		// `cirm` set up for this folder.
		cirm.NewCopra(folder);
	}

	public void Dispose()
	{
		cirm.Dispose();
	}

	static sbyte[] Text(string s)
	{
		// The "\0" is appended because the native side reads up to a terminator. The byte-to-sbyte
		// cast keeps each bit pattern, and bytes above 127 become negative values. For example,
		// "F-1" becomes four values, the last one 0.
		return Encoding.Default.GetBytes(s + "\0").Select(b => (sbyte)b).ToArray();
	}

	[Fact]
	public void Init_signs_in_and_the_connection_calls_answer_until_Close()
	{
		Assert.Equal(0, Module1.CB2DCirmInit());
		Assert.True(Module1.CB2DCirmIsOnline());
		Assert.True(Module1.CB2DCirmCheckOnlineConnection(true));
		// `fixed` pins both arrays, so the pointers stay valid while the calls read them.
		fixed (sbyte* wrong = Text("guess"), right = Text("bend1-pw"))
		{
			Assert.False(Module1.CB2DCirmAuthenticate(wrong));
			Assert.True(Module1.CB2DCirmAuthenticate(right));
		}
		Assert.Equal(0, Module1.CB2DCirmClose());

		// Pointing the static config path at a file that does not exist makes Init answer 9
		// instead of 0.
		CopraCirmInterface.configFile = Path.Combine(folder, "missing.xml");
		Assert.Equal(9, Module1.CB2DCirmInit());
	}

	[Fact]
	public void JobLoadsList_fills_the_hosts_jobs_and_refuses_more_than_it_holds()
	{
		Module1.CB2DCirmInit();
		_FOLDJOB* jobs = stackalloc _FOLDJOB[3];
		// `count` goes in as the capacity of `jobs` and comes back as the number of jobs written.
		int count = 3;
		fixed (sbyte* start = Text("2026-12-14 00:00"), end = Text("2026-12-15 23:59"), none = Text(""))
		{
			Assert.Equal(0, Module1.CB2DCirmJobLoadsList(start, end, jobs, &count));
			Assert.Equal(2, count);
			// Only the second job is compared. Each char buffer is read up to its terminator by
			// `new string`.
			Assert.Equal(new object[] { "F-1002", "P-200", 2, "Grey", "Steel", 0.5, 3000.0, 333.0, "W-1002" }, new object[] { new string(jobs[1].jobId),
				new string(jobs[1].order), jobs[1].quantity, new string(jobs[1].pno), new string(jobs[1].partName), jobs[1].thickness,
				jobs[1].lengthYSize, jobs[1].widthXSize, new string(jobs[1].unit) });

			// With empty bounds and room for only two jobs, the call answers 4 and leaves count at
			// 2. This is the refusal the test name refers to.
			count = 2;
			Assert.Equal(4, Module1.CB2DCirmJobLoadsList(none, none, jobs, &count));
			Assert.Equal(2, count);
		}
	}

	[Fact]
	public void JobLoads_fills_the_hosts_job_or_answers_9()
	{
		Module1.CB2DCirmInit();
		// `job` is an unmanaged local, so `&job` needs no `fixed`.
		_FOLDJOB job;
		fixed (sbyte* found = Text("F-1001"), missing = Text("F-404"))
		{
			Assert.Equal(0, Module1.CB2DCirmJobLoads(found, &job));
			// The assert below runs after this failed lookup, so a miss leaves the job filled by
			// the earlier call as it was.
			Assert.Equal(9, Module1.CB2DCirmJobLoads(missing, &job));
		}
		Assert.Equal(new object[] { "F-1001", "P-100", 3, "White", "Aluminium", 0.7, 2500.0, 166.5, "W-1001" }, new object[] { new string(job.jobId),
			new string(job.order), job.quantity, new string(job.pno), new string(job.partName), job.thickness, job.lengthYSize, job.widthXSize, new string(job.unit) });
	}

	[Fact]
	public void Tracking_entry_points_reach_the_service()
	{
		Module1.CB2DCirmInit();
		fixed (sbyte* work = Text("W-1001"), unknown = Text("W-404"), code = Text("D-7"), name = Text("Dent"), type = Text("SAFETY"),
			alertId = Text("17"), alertCode = Text("ALERT17"), state = Text("PRODUCING"))
		{
			// A quantity of 2 leads to two ItemWorkStartStore entries, as the list below shows.
			Assert.Equal(0, Module1.CB2DCirmItemStart(work, 2));
			Assert.Equal(0, Module1.CB2DCirmItemComplete(work, 1));
			Assert.Equal(0, Module1.CB2DCirmItemDefect(work, 1, code, name));
			Assert.Equal(0, Module1.CB2DCirmItemAbort(work, 1));
			// An unknown work order answers -1 and stores nothing, so only one ItemWorkAbortStore
			// appears.
			Assert.Equal(-1, Module1.CB2DCirmItemAbort(unknown, 1));
			Assert.Equal(0, Module1.CB2DCirmEquipmentAlert(type, alertId, alertCode, 1));
			Assert.Equal(0, Module1.CB2DCirmEquipmentChangeState(state));
		}
		Assert.Equal(new[] { "ItemWorkStartStore", "ItemWorkStartStore", "ItemWorkCompleteStore", "ItemDefectStore", "ItemWorkAbortStore",
			"StationAlertStore", "StationStateStore" }, cirm.Server.Stored.Select(s => s.Name.LocalName));
		// Index 5 is the alert, with `active` true from the last argument 1. Index 6 is the state
		// change.
		Assert.Equal(new[] { "true", "PRODUCING" }, new[] { (string)cirm.Server.Stored[5].Attribute("active"), (string)cirm.Server.Stored[6].Attribute("currentState") });
	}

	[Fact]
	public void CredentialsDlg_signs_in_with_what_the_user_confirms()
	{
		Module1.CB2DCirmInit();
		List<string> captions;

		Assert.True(Dialogs.Answer(() => Module1.CB2DCirmCredentialsDlg(), out captions, Dialogs.Ok));
		// Two AuthenticateRequest messages reached the server across Init and the confirmed
		// dialog.
		Assert.Equal(2, cirm.Server.Received.Count(r => r.Name == "AuthenticateRequest"));
	}

	[Fact]
	public void A_profile_with_line_arc_and_hem_is_written_and_read_back_in_inch()
	{
		// The first four slots are written out to the file and the last four (p + 4) receive what
		// is read back.
		_profile* p = stackalloc _profile[8];
		p[0] = new _profile { elementType = 0, angle = 0, length = 20 };
		p[1] = new _profile { elementType = 1, angle = 90, length = 30 };
		p[2] = new _profile { elementType = 3, angle = -90, radius = 5, noOfSegments = 8, length = 20, x2 = 25, y2 = 35 };
		p[3] = new _profile { elementType = 2, angle = 180, length = 5, x2 = 40, y2 = 35 };
		int size;
		fixed (sbyte* file = Text(Path.Combine(folder, "profile.xml")), drawing = Text("Drip edge"))
		{
			// The arguments are thickness 0.7, four elements, the drawing name and three bends.
			// The `hems` count of 1 in the header matches the single type 2 element.
			Assert.True(Module1.WriteGeometry(null, file, 0.7, p, 4, drawing, 3));
			string xml = File.ReadAllText(Path.Combine(folder, "profile.xml"));
			Assert.Contains("<Profile Thickness=\"0.7\" profileName=\"Drip edge\" Unit=\"0\" bends=\"3\" hems=\"1\">", xml);
			// This segment starts at the first element's end (20, 0) and, at angle 90, rises 30 to
			// (20, 30).
			Assert.Contains("<Line drawSequence=\"1\" angle=\"90\" x1=\"20\" y1=\"0\" x2=\"20\" y2=\"30\" length=\"30\" />", xml);
			// The third drawn segment starts at (25, 35), the x2/y2 given to the arc element, and
			// runs 20 along x.
			Assert.Contains("<Line drawSequence=\"3\" angle=\"0\" x1=\"25\" y1=\"35\" x2=\"45\" y2=\"35\" length=\"20\" />", xml);

			Assert.True(Module1.ReadGeometry(null, file, 0, p + 4, &size));
			Assert.Equal(4, size);
			for (int i = 0; i < 4; i++)
				Assert.Equal(new object[] { p[i].elementType, p[i].angle, p[i].length, p[i].radius, p[i].noOfSegments },
					new object[] { p[4 + i].elementType, p[4 + i].angle, p[4 + i].length, p[4 + i].radius, p[4 + i].noOfSegments });

			// Unit 1 scales lengths by 25.4, so length 20 reads back as 508 and radius 5 as 127.
			Assert.True(Module1.ReadGeometry(null, file, 1, p + 4, &size));
			Assert.Equal(new[] { 508.0, 127.0 }, new[] { p[6].length, p[6].radius });
		}
	}

	[Fact]
	public void ReadGeometry_refuses_more_than_255_elements()
	{
		_profile* p = stackalloc _profile[300];
		for (int i = 0; i < 300; i++)
			p[i] = new _profile { elementType = 1, angle = 1, length = 10 };
		// `size` is a stack pointer rather than `&local`, because a lambda below captures it and
		// cannot take the address of a captured local.
		int* size = stackalloc int[1];
		List<string> captions;
		fixed (sbyte* fixedFile = Text(Path.Combine(folder, "long.xml")), drawing = Text("Long"))
		{
			// The lambda below cannot use a `fixed` local, so a plain copy of the pointer is
			// captured instead.
			sbyte* file = fixedFile;
			// 255 elements are the most that read back. One more makes ReadGeometry show an Error
			// box and answer false.
			Assert.True(Module1.WriteGeometry(null, file, 1, p, 255, drawing, 254));
			Assert.True(Module1.ReadGeometry(null, file, 0, p, size));
			Assert.Equal(255, *size);

			Assert.True(Module1.WriteGeometry(null, file, 1, p, 256, drawing, 255));
			Assert.False(Dialogs.Answer(() => Module1.ReadGeometry(null, file, 0, p, size), out captions, Dialogs.Close));
		}
		Assert.Equal(new[] { "Error" }, captions);
	}

	[Fact]
	public void SendMail_sends_the_file_to_the_hosts_address()
	{
		FileUtil mail;
		FileUtil* util = Module1.FileUtilInit(&mail);
		// Each text field is filled through CopyString, with 255 as the buffer size.
		Module1.CopyString("bending@localhost", mail.from, 255);
		Module1.CopyString("Profile Drip edge", mail.subject, 255);
		Module1.CopyString("planner@localhost", mail.to, 255);
		Module1.CopyString("localhost", mail.smtpServer, 255);
		// With no account, SendMail goes to localhost port 25, where SmtpSink is listening by the
		// time the call runs.
		mail.useAccount = 0;
		string attachment = Path.Combine(folder, "drip.xml");
		File.WriteAllText(attachment, "<Profiles />");
		List<string> captions;

		using (SmtpSink smtp = new SmtpSink())
		{
			fixed (sbyte* fixedPath = Text(attachment))
			{
				sbyte* path = fixedPath;
				Assert.True(Dialogs.Answer(() => Module1.SendMail(util, path), out captions, Dialogs.Close));
			}
			Assert.Contains("Subject: Profile Drip edge", smtp.Message);
			Assert.Contains("To: planner@localhost", smtp.Message);
			Assert.Contains("name=drip.xml", smtp.Message);
		}
		Module1.FileUtilRelease(util);
		Assert.Equal(new[] { "Information" }, captions);
	}

	[Fact]
	public void SendMail_reports_a_failure_and_answers_false()
	{
		// This one skips FileUtilInit and fills only the fields SendMail reads. The attachment
		// path below does not exist.
		FileUtil* mail = stackalloc FileUtil[1];
		Module1.CopyString("bending@localhost", mail->from, 255);
		Module1.CopyString("Profile", mail->subject, 255);
		Module1.CopyString("planner@localhost", mail->to, 255);
		Module1.CopyString("localhost", mail->smtpServer, 255);
		mail->useAccount = 0;
		List<string> captions;

		fixed (sbyte* fixedPath = Text(Path.Combine(folder, "missing.xml")))
		{
			sbyte* path = fixedPath;
			Assert.False(Dialogs.Answer(() => Module1.SendMail(mail, path), out captions, Dialogs.Close));
		}
		Assert.Equal(new[] { "Error" }, captions);
	}

	[Fact]
	public void CopyString_cuts_to_the_buffer_and_reads_back()
	{
		sbyte* buffer = stackalloc sbyte[8];
		// With a size of 8, seven bytes are copied plus the terminator, so the text is cut after
		// "Biegete".
		Module1.CopyString("Biegeteil Ü-7", buffer, 8);
		Assert.Equal("Biegete", new string(buffer));
		Module1.CopyString("Ü-7", buffer, 8);
		// The Ü survives the round trip, so CopyString and `new string(sbyte*)` agree on its
		// encoding.
		Assert.Equal("Ü-7", new string(buffer));
	}
}
