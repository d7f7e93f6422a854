// Calls each job of SYREMEX.ExternalInterface once and prints the reply.
// Usage: SyremexExample.exe <http://host:port> <servlet> <userid> <password>
using System;
using SYREMEX;

class Program
{
	static void Main(string[] args)
	{
		// The arguments are the base address, the servlet, the user id and the password, in that
		// order; fewer than four throw here.
		ExternalInterface ei = new ExternalInterface(args[0], args[1], args[2], args[3]);
		// Every call below gets this one timestamp, formatted yyyy-MM-dd HH:mm:ss on a 24-hour
		// clock.
		string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		// All values go over as strings, numbers included; nothing is caught, so an exception from
		// any call ends the run there.
		Print("Workflow", ei.Workflow("WF-1", now, "BEND1", "10", "0", "0", "RELEASED", "operator1"));
		Print("JobLoads", ei.JobLoads("BEND1", "WF-1", "", ""));
		Print("JobStart", ei.JobStart(now, "BEND1", "P-100", "J-1", "10"));
		Print("JobComplete", ei.JobComplete(now, "BEND1", "P-100", "J-1", "10", "125"));
		Print("PanelComplete", ei.PanelComplete(now, "BEND1", "P-100", "PN-1", "1", "12"));
		Print("PanelAbort", ei.PanelAbort(now, "BEND1", "P-100", "PN-2", "1", "7", "SCRATCH"));
		Print("Alarm", ei.Alarm(now, "BEND1", "A-17", "1", "Guard door open", "ACTIVE"));
		Print("Event", ei.Event(now, "BEND1", "W-3", "2", "Tool wear high", "ACTIVE"));
		Print("Parameter", ei.Parameter("SetPoint", now, "BEND1", "PRESSURE", "HYDRAULIC", "180", "bar", "3", "Main cylinder"));
		Print("CoilUsage", ei.CoilUsage(now, "COIL-7", "412", "250", "BEND1", "operator1"));
		Print("OptCutFeedback", ei.OptCutFeedback(now, "BEND1", "WHITE", "2400", "5", "PN-3", "P-100", "WF-1", "operator1"));
		Print("OptSlitFeedback", ei.OptSlitFeedback(now, "SLIT1", "WHITE", "2400", "3", "PN-4", "P-100", "WF-1", "operator1"));
		Print("DefectInput", ei.DefectInput(now, "BEND1", "BENDING", "PN-5", "1", "DENT", "corner dented"));
		Print("DefectReasonInput", ei.DefectReasonInput(now, "BEND1", "BENDING", "PN-6", "1", "CRACK", "TOOL", "Upper beam", "R1", "cracked at bend 2"));
	}

	/// <summary>
	/// Writes a blank line, then the job name and its reply on one line.
	/// </summary>
	static void Print(string job, string reply)
	{
		Console.WriteLine();
		Console.WriteLine("== " + job + ": " + reply);
	}
}
