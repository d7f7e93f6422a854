/*
 * Drives CIRMComm against a CirmServer loaded with the shipped cirm-data.xml and checks what the
 * client reads and sends. Reads are checked on the objects the client builds from the replies,
 * stores on the elements the server keeps in Stored, and other requests on Received. Most tests
 * sign in through SignedIn, which hands back the same comm so calls can chain. The last test
 * points the client at CannedServer to get replies the data never yields.
 */
using System;
using System.Globalization;
using System.Linq;
using com.zenlario.cirm;
using Xunit;

public class CirmCommTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets its own server on its own port
	/// with empty Received and Stored lists, and Dispose stops it.
	/// </summary>
	readonly CirmStandIn cirm = new CirmStandIn();
	readonly CIRMComm comm;
	/// <summary>
	/// The window that the ByDate reads use; a range that starts at to and runs one day on is
	/// expected to find no jobs.
	/// </summary>
	readonly DateTime from = new DateTime(2026, 12, 14), to = new DateTime(2026, 12, 15, 23, 59, 0);

	public CirmCommTests()
	{
		comm = new CIRMComm(cirm.Address, "BEND1");
	}

	public void Dispose()
	{
		cirm.Dispose();
	}

	CIRMComm SignedIn()
	{
		comm.Authenticate("bend1-pw");
		return comm;
	}

	[Fact]
	public void The_session_id_is_kept_only_after_a_VALID_reply()
	{
		// Before any sign-in a read fails with an authenticate-first message, and a refused
		// password still leaves the client without a session.
		Assert.Contains("authenticate first", Assert.Throws<CIRMCommException>(() => comm.GetMaterials(null)).Message);
		Assert.Equal("Invalid Authentication", Assert.Throws<CIRMCommException>(() => comm.Authenticate("guess")).Message);
		Assert.Throws<CIRMCommException>(() => comm.GetMaterials(null));

		comm.Authenticate("bend1-pw");
		// A refused Authenticate after a good one still throws, yet the read below works, so the
		// earlier session is kept.
		Assert.Throws<CIRMCommException>(() => comm.Authenticate("guess"));

		Assert.Equal(3, comm.GetMaterials(null).Length);
	}

	[Fact]
	public void TestConnection_needs_no_session()
	{
		comm.TestConnection();

		// Single shows TestConnection makes exactly one request, and it carries the station id the
		// client was built with.
		Assert.Equal("BEND1", (string)cirm.Server.Received.Single().Attribute("stationId"));
	}

	[Fact]
	public void Cut_jobs_are_read_by_job_and_by_date()
	{
		CutJob job = SignedIn().GetCutJobs(null).Single();

		// cutLength comes back as a number but scrap as text, so only some attributes are
		// converted.
		Assert.Equal(new object[] { "C-1001", "W-C1001", 166.5, "12.5", 15 }, new object[] { job.jobId, job.workId, job.cutLength, job.scrap, job.quantity });
		Assert.Single(comm.GetCutJobsByDate(from, to));
		Assert.Empty(comm.GetCutJobsByDate(to, to.AddDays(1)));
	}

	[Fact]
	public void Fold_jobs_are_read_by_job_and_by_date_leaving_completed_ones_out()
	{
		FoldJob job = SignedIn().GetFoldJobs("F-1002").Single();

		Assert.Equal(new object[] { "Copings house 12", "P-200", 0.5, 3000.0, 333.0, 2, "" }, new object[] { job.jobName, job.profileId, job.thickness, job.length, job.width, job.quantity, job.label });
		Assert.Equal(new[] { "F-1001", "F-1002", "F-1003" }, comm.GetFoldJobs(null).Select(j => j.jobId));
		// Only F-1003 drops out of the date read, the job the test name calls completed.
		Assert.Equal(new[] { "F-1001", "F-1002" }, comm.GetFoldJobsByDate(from, to).Select(j => j.jobId));
	}

	[Fact]
	public void Missing_attributes_become_empty_text_or_zero()
	{
		FoldJob job = SignedIn().GetFoldJobs("F-1003").Single();

		Assert.Equal(new[] { "F-1003", "W-1003", "", "", "" }, new[] { job.jobId, job.workId, job.jobName, job.materialId, job.colorName });
		// The int quantity widens into the double array, so every numeric field of the sparse job
		// is checked as zero.
		Assert.Equal(new double[] { 0, 0, 0, 0, 0 }, new double[] { job.thickness, job.length, job.width, job.quantity, job.bends });
		Material copper = comm.GetMaterials("M-CU06").Single();
		Assert.Equal(new[] { "Copper", "", "" }, new[] { copper.metalName, copper.coatingId, copper.colorName });
	}

	[Fact]
	public void Roll_jobs_are_read_by_job_bundle_and_date()
	{
		RollJob job = SignedIn().GetRollJobsByBundle("B-1").Single();

		Assert.Equal(new[] { "R-1001", "Bundle A", "A-01", "stack on pallet 1" }, new[] { job.jobId, job.bundleName, job.bundleLabel, job.notes });
		Assert.Equal("B-2", comm.GetRollJobs("R-1002").Single().bundleId);
		Assert.Equal(2, comm.GetRollJobsByDate(from, to).Length);
	}

	[Fact]
	public void Shears_are_read_per_shear_job()
	{
		ShearJob job = SignedIn().GetShearJobs("S-1001").Single();

		// shears is an array with unused null slots, so only the filled entries are counted.
		Assert.Equal(new object[] { "CB-7", "PAT-1", 2 }, new object[] { job.cutBlankId, job.patternId, job.shears.Count(s => s != null) });
		Assert.Equal(new object[] { 1, 400.0, "P-100", 1, "no" }, new object[] { job.shears[0].position, job.shears[0].width, job.shears[0].profileId, job.shears[0].hems, job.shears[0].scrap });
		Assert.Equal(new object[] { 2, "", 0 }, new object[] { job.shears[1].position, job.shears[1].label, job.shears[1].hems });
		Assert.Single(comm.GetShearJobsByDate(from, to));
	}

	[Fact]
	public void Slits_are_read_per_slit_job()
	{
		SlitJob job = SignedIn().GetSlitJobs(null).Single();

		// slits has 100 slots of which 3 are filled; slot 2 here holds the entry at position 3.
		Assert.Equal(new object[] { "SL-1001", "3000.5", 3, 100 }, new object[] { job.jobId, job.cutLength, job.slits.Count(s => s != null), job.slits.Length });
		Assert.Equal(new object[] { 3, 250.0, "yes", "" }, new object[] { job.slits[2].position, job.slits[2].width, job.slits[2].scrap, job.slits[2].profileId });
		Assert.Empty(comm.GetSlitJobsByDate(to, to.AddDays(1)));
	}

	[Fact]
	public void Trim_form_jobs_are_read_by_job_and_by_date()
	{
		TrimFormJob job = SignedIn().GetTrimFormJobs("T-1001").Single();

		Assert.Equal(new object[] { "Trims house 12", 10, 166.5 }, new object[] { job.jobName, job.quantity, job.width });
		Assert.Equal("T-1001", comm.GetTrimFormJobsByDate(from, to).Single().jobId);
	}

	[Fact]
	public void Profiles_come_with_their_geometry()
	{
		Profile profile = SignedIn().GetProfiles("P-100").Single();

		Assert.Equal(new object[] { "Drip edge", 3, 1, 30.0 }, new object[] { profile.profileName, profile.bends, profile.hems, profile.dropHeight });
		// The geometry comes through as raw XML text starting at its Geometry element.
		Assert.StartsWith("<Geometry>", profile.geometry);
		Assert.Contains("<Arc id=\"Arc1\"", profile.geometry);
		Assert.Equal(2, comm.GetProfiles(null).Length);
	}

	[Fact]
	public void Stores_reach_the_service_with_their_attributes()
	{
		DateTime now = DateTime.Now;
		SignedIn().SendItemWorkStart(now, "W-1001");
		comm.SendItemWorkComplete(now, "W-1001");
		comm.SendItemWorkAbort(now, "W-1002");
		comm.SendItemDefect("D-7", now, "W-1001", "", "Scratch");
		comm.SendMaterialConsumed(now, "W-1001", "M-AL07", "Aluminium", "7.5", 0.25);
		comm.SendOperatorEvent("LOGIN", now, "OE-1", "Shift start", "anna");
		comm.SendStationAlert(true, "ALERT17", now, "17", "Guard", "SAFETY");
		comm.SendStationParameter(now, "160", "P-PRESS", "Pressure", "180");
		comm.SendStationChangeState("PRODUCING", now, "SET-UP", "S-1", "Producing");

		// Stored keeps the order of the calls, one element per send, each named for its store.
		Assert.Equal(new[] { "ItemWorkStartStore", "ItemWorkCompleteStore", "ItemWorkAbortStore", "ItemDefectStore", "MaterialConsumedStore",
			"OperatorEventStore", "StationAlertStore", "StationParameterStore", "StationStateStore" }, cirm.Server.Stored.Select(s => s.Name.LocalName));
		Assert.All(cirm.Server.Stored, s => Assert.Equal("BEND1", (string)s.Attribute("stationId")));
		// Spot checks: the defect code and name, the scrap ratio written with a point, the flag as
		// lowercase true, and the state passed as previous.
		Assert.Equal(new[] { "D-7", "Scratch", "0.25", "true", "SET-UP" }, new[] { (string)cirm.Server.Stored[3].Attribute("code"),
			(string)cirm.Server.Stored[3].Attribute("itemDefectName"), (string)cirm.Server.Stored[4].Attribute("scrapRatio"),
			(string)cirm.Server.Stored[6].Attribute("active"), (string)cirm.Server.Stored[8].Attribute("previousState") });
		Assert.Equal(now.ToString("yyyy-MM-ddTHH:mm:ss.fffzzz"), (string)cirm.Server.Stored[0].Attribute("dateTime"));
	}

	[Fact]
	public void Counts_and_the_scrap_ratio_keep_the_decimal_point_under_a_comma_culture()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// de-DE writes 0.25 as 0,25, so this shows numbers are read and written independent of the
		// current culture; the finally restores the culture for the tests that follow.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Assert.Equal(2, SignedIn().GetFoldJobs("F-1002").Single().quantity);
			comm.SendMaterialConsumed(DateTime.Now, "W-1001", "M-AL07", "Aluminium", "7.5", 0.25);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
		Assert.Equal("0.25", (string)cirm.Server.Stored.Single().Attribute("scrapRatio"));
	}

	[Fact]
	public void A_refused_store_and_a_wrong_material_become_exceptions_with_the_service_message()
	{
		// A refused store becomes an exception carrying the service's text; a matching validation
		// passes and a mismatched one throws.
		Assert.Contains("no work item W-404", Assert.Throws<CIRMCommException>(() => SignedIn().SendItemWorkStart(DateTime.Now, "W-404")).Message);
		comm.SendMaterialValidate(DateTime.Now, "M-AL07", "F-1001");
		Assert.Contains("does not match job F-1001", Assert.Throws<CIRMCommException>(() => comm.SendMaterialValidate(DateTime.Now, "M-ST05", "F-1001")).Message);
		Assert.Empty(cirm.Server.Stored);
	}

	[Fact]
	public void Error_and_unrecognised_replies_become_exceptions()
	{
		// Starts a CannedServer with the given reply, points a fresh client at it and returns the
		// message of the exception the call must throw; the using stops the server.
		string Fails(string reply, Action<CIRMComm> call)
		{
			using (CannedServer server = new CannedServer(reply))
			{
				return Assert.Throws<CIRMCommException>(() => call(new CIRMComm(server.Url + "cirm", "BEND1"))).Message;
			}
		}

		// The expected text has a space before /> that the canned reply lacks, so the message
		// holds the reply as re-serialised XML.
		Assert.Equal("<Response type=\"ERROR\" message=\"down\" />", Fails("<Response type=\"ERROR\" message=\"down\"/>", c => c.TestConnection()));
		// A type other than ERROR, a code of ERROR on an authenticate reply and an authenticate
		// reply without a code each get their own message prefix.
		Assert.StartsWith("Unrecognized xml response received from CIRM.", Fails("<Response type=\"Warning\"/>", c => c.GetMaterials(null)));
		Assert.StartsWith("Error message received from CIRM:", Fails("<AuthenticateResponse code=\"ERROR\"/>", c => c.Authenticate("pw")));
		Assert.StartsWith("Unrecognized xml response received from CIRM:", Fails("<AuthenticateResponse/>", c => c.Authenticate("pw")));
	}
}
