// Authenticates with CIRM and calls each public job of com.zenlario.cirm.CIRMComm once, printing what comes back.
// Usage: CirmExample.exe <http://host:port/cirm> <stationId> <password>
using System;
using System.Collections;
using System.Linq;
using com.zenlario.cirm;

class Program
{
    static void Main(string[] args)
    {
        // Fewer than two arguments throw here, before anything is printed; args[2] is read only
        // inside the Authenticate lambda, so a missing password throws from the first Run.
        CIRMComm cirm = new CIRMComm(args[0], args[1]);
        // The range starts at midnight and ends at 23:59 of the next day, so it spans two calendar
        // days; every ByDate call below uses the same pair.
        DateTime from = new DateTime(2026, 12, 14), to = new DateTime(2026, 12, 15, 23, 59, 0);
        Run("Authenticate", () => { cirm.Authenticate(args[2]); return "signed in"; });
        Run("TestConnection", () => { cirm.TestConnection(); return "reachable"; });
        Run("GetCutJobs(null)", () => cirm.GetCutJobs(null));
        Run("GetCutJobsByDate", () => cirm.GetCutJobsByDate(from, to));
        Run("GetFoldJobs(F-1001)", () => cirm.GetFoldJobs("F-1001"));
        Run("GetFoldJobsByDate", () => cirm.GetFoldJobsByDate(from, to));
        Run("GetRollJobs(null)", () => cirm.GetRollJobs(null));
        Run("GetRollJobsByBundle(B-1)", () => cirm.GetRollJobsByBundle("B-1"));
        Run("GetRollJobsByDate", () => cirm.GetRollJobsByDate(from, to));
        Run("GetShearJobs(null)", () => cirm.GetShearJobs(null));
        Run("GetShearJobsByDate", () => cirm.GetShearJobsByDate(from, to));
        Run("GetSlitJobs(null)", () => cirm.GetSlitJobs(null));
        Run("GetSlitJobsByDate", () => cirm.GetSlitJobsByDate(from, to));
        Run("GetTrimFormJobs(null)", () => cirm.GetTrimFormJobs(null));
        Run("GetTrimFormJobsByDate", () => cirm.GetTrimFormJobsByDate(from, to));
        Run("GetMaterials(null)", () => cirm.GetMaterials(null));
        Run("GetProfiles(P-100)", () => cirm.GetProfiles("P-100"));
        Run("SendItemWorkStart", () => { cirm.SendItemWorkStart(DateTime.Now, "W-1001"); return "stored"; });
        Run("SendItemWorkComplete", () => { cirm.SendItemWorkComplete(DateTime.Now, "W-1001"); return "stored"; });
        Run("SendItemWorkAbort", () => { cirm.SendItemWorkAbort(DateTime.Now, "W-1002"); return "stored"; });
        Run("SendItemDefect", () => { cirm.SendItemDefect("D-7", DateTime.Now, "W-1001", "", "Scratch"); return "stored"; });
        Run("SendMaterialConsumed", () => { cirm.SendMaterialConsumed(DateTime.Now, "W-1001", "M-AL07", "Aluminium 0.7 white", "7.5", 0.04); return "stored"; });
        Run("SendMaterialValidate(M-AL07, F-1001)", () => { cirm.SendMaterialValidate(DateTime.Now, "M-AL07", "F-1001"); return "valid"; });
        Run("SendOperatorEvent", () => { cirm.SendOperatorEvent("LOGIN", DateTime.Now, "OE-1", "Shift start", "anna"); return "stored"; });
        Run("SendStationAlert", () => { cirm.SendStationAlert(true, "ALERT17", DateTime.Now, "17", "Guard door open", "SAFETY"); return "stored"; });
        Run("SendStationParameter", () => { cirm.SendStationParameter(DateTime.Now, "160", "P-PRESS", "Pressure", "180"); return "stored"; });
        Run("SendStationChangeState", () => { cirm.SendStationChangeState("PRODUCING", DateTime.Now, "SET-UP", "", ""); return "stored"; });
    }

    /// <summary>
    /// Run calls one job and prints its result. Only CIRMCommException is caught, so a failed job
    /// is reported and the next one still runs, while any other exception ends the program.
    /// </summary>
    static void Run(string job, Func<object> call)
    {
        Console.WriteLine("== " + job);
        try
        {
            Print(call(), "   ");
        }
        catch (CIRMCommException ex)
        {
            Console.WriteLine("   CIRMCommException: " + ex.Message);
        }
    }

    /// <summary>Prints a text, or each non-empty public field of each element of a result array.</summary>
    static void Print(object result, string indent)
    {
        // Anything that is not an array, such as the fixed texts and strings, is printed whole; a
        // null result prints just the indent.
        if (!(result is Array))
        {
            Console.WriteLine(indent + result);
            return;
        }
        // Null elements are skipped; each other element prints its type name and then its public
        // fields.
        foreach (object item in ((Array)result).Cast<object>().Where(i => i != null))
        {
            Console.WriteLine(indent + item.GetType().Name + ":");
            foreach (var field in item.GetType().GetFields())
            {
                object value = field.GetValue(item);
                // A field holding an array is printed recursively four spaces deeper, under the
                // element's heading with no field name of its own. Other fields are left out when
                // null, empty or printing as "0", so an int 0 or a double 0.0 is hidden while
                // false still shows as False.
                if (value is Array)
                    Print(value, indent + "    ");
                else if (value != null && value.ToString() != "" && value.ToString() != "0")
                    Console.WriteLine(indent + "  " + field.Name + " = " + value);
            }
        }
    }
}
