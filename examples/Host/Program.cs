// The native bending program's part, played by a short program: it fills the native structs and calls
// Module1's entry points in their order of use, against the CIRM stand-in and an SMTP server on this machine.
// Run it in its output folder (CIRM\config\config.xml names the CIRM address, station and password).
// Usage: Host.exe <mail to-address> [credentials]   ("credentials" opens the credentials dialog before closing)
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CopraCIRMLib;

/// <summary>
/// Unsafe because the native structs are handled through pointers, stackalloc and fixed, as the
/// native caller would.
/// </summary>
unsafe class Program
{
    static void Main(string[] args)
    {
        // Stands in for the user: closes each message box after a moment and prints its caption.
        Timer user = new Timer { Interval = 1500 };
        // This is a Windows Forms timer, so Tick runs only while a message loop is pumping.
        // ToArray copies the open forms first because closing one changes Application.OpenForms
        // during the loop; FormCredentials is left open for a person to close.
        user.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => !(f is FormCredentials)).ToArray())
            {
                Console.WriteLine("   (message box '" + box.Text + "' closed)");
                box.Close();
            }
        };
        user.Start();

        Console.WriteLine("CB2DCirmInit: " + Module1.CB2DCirmInit());
        Console.WriteLine("CB2DCirmIsOnline: " + Module1.CB2DCirmIsOnline());
        Console.WriteLine("CB2DCirmCheckOnlineConnection: " + Module1.CB2DCirmCheckOnlineConnection(true));
        // fixed pins the array returned by Text, so the pointer is valid only for this one call.
        fixed (sbyte* password = Text("bend1-pw"))
            Console.WriteLine("CB2DCirmAuthenticate: " + Module1.CB2DCirmAuthenticate(password));

        // Room for ten jobs on the stack, 1304 bytes each; count starts at that size and is read
        // back after the call as the number of jobs to print.
        _FOLDJOB* jobs = stackalloc _FOLDJOB[10];
        int count = 10;
        // The texts are written as yyyy-MM-dd HH:mm and span two days.
        fixed (sbyte* start = Text("2026-12-14 00:00"), end = Text("2026-12-15 23:59"))
            Console.WriteLine("CB2DCirmJobLoadsList: " + Module1.CB2DCirmJobLoadsList(start, end, jobs, &count) + ", jobs: " + count);
        // jobs + j steps by whole structs, so job 2 starts 2 × 1304 = 2608 bytes in.
        for (int j = 0; j < count; j++)
            Print(jobs + j);

        // job is not initialized here; the host reads its fields only after passing &job to
        // CB2DCirmJobLoads.
        _FOLDJOB job;
        fixed (sbyte* jobId = Text("F-1001"))
            Console.WriteLine("CB2DCirmJobLoads(F-1001): " + Module1.CB2DCirmJobLoads(jobId, &job));
        Print(&job);

        // JobLoads hands the job's workId over in the unit field.
        sbyte* workId = job.unit;
        Console.WriteLine("CB2DCirmItemStart: " + Module1.CB2DCirmItemStart(workId, 2));
        Console.WriteLine("CB2DCirmItemComplete: " + Module1.CB2DCirmItemComplete(workId, 1));
        fixed (sbyte* code = Text("D-7"), name = Text("Scratch"))
            Console.WriteLine("CB2DCirmItemDefect: " + Module1.CB2DCirmItemDefect(workId, 1, code, name));
        Console.WriteLine("CB2DCirmItemAbort: " + Module1.CB2DCirmItemAbort(workId, 1));
        fixed (sbyte* type = Text("SAFETY"), alertId = Text("17"), alertCode = Text("ALERT17"))
            Console.WriteLine("CB2DCirmEquipmentAlert: " + Module1.CB2DCirmEquipmentAlert(type, alertId, alertCode, 1));
        fixed (sbyte* state = Text("PRODUCING"))
            Console.WriteLine("CB2DCirmEquipmentChangeState: " + Module1.CB2DCirmEquipmentChangeState(state));

        // The host writes the mail fields into files directly and passes only util on to SendMail
        // and FileUtilRelease, so it depends on util referring to files.
        FileUtil files;
        FileUtil* util = Module1.FileUtilInit(&files);
        // Room for 256 elements; ReadGeometry writes back into this same buffer, replacing the
        // elements written below.
        _profile* profile = stackalloc _profile[256];
        // Four elements, the 4 passed to WriteGeometry: a first line of 20, a line of 30 at 90, an
        // arc of radius 5 in 8 segments followed by a line of 20, and a hem of 5.
        profile[0] = new _profile { elementType = 0, angle = 0, length = 20 };
        profile[1] = new _profile { elementType = 1, angle = 90, length = 30 };
        profile[2] = new _profile { elementType = 3, angle = -90, radius = 5, noOfSegments = 8, length = 20, x2 = 25, y2 = 35 };
        profile[3] = new _profile { elementType = 2, angle = 180, length = 5, x2 = 40, y2 = 35 };
        fixed (sbyte* file = Text("profile.xml"), drawing = Text("Drip edge"))
        {
            Console.WriteLine("WriteGeometry(profile.xml): " + Module1.WriteGeometry(util, file, 0.7, profile, 4, drawing, 3));
            int size;
            // size is set by the call and bounds the loop below.
            Console.WriteLine("ReadGeometry(profile.xml, inch): " + Module1.ReadGeometry(util, file, 1, profile, &size) + ", elements: " + size);
            for (int i = 0; i < size; i++)
                Console.WriteLine("   type " + profile[i].elementType + ", angle " + profile[i].angle + ", length " + profile[i].length
                    + ", radius " + profile[i].radius + ", segments " + profile[i].noOfSegments);

            // Each buffer is 255 bytes, so CopyString keeps at most 254 bytes of text plus the
            // terminating zero; a longer to-address from args[0] is cut.
            Module1.CopyString("bending@localhost", files.from, 255);
            Module1.CopyString("Profile Drip edge", files.subject, 255);
            Module1.CopyString(args[0], files.to, 255);
            Module1.CopyString("localhost", files.smtpServer, 255);
            // With 0 the accountName and password buffers stay unset; per FileUtil, any other
            // value would send through port 587 with SSL using them.
            files.useAccount = 0;
            Console.WriteLine("SendMail(profile.xml): " + Module1.SendMail(util, file));
        }
        // Released only after SendMail, the last use of util.
        Module1.FileUtilRelease(util);

        // The credentials dialog is a FormCredentials, which the timer skips, so it waits for a
        // real user.
        if (args.Contains("credentials"))
            Console.WriteLine("CB2DCirmCredentialsDlg: " + Module1.CB2DCirmCredentialsDlg());
        Console.WriteLine("CB2DCirmClose: " + Module1.CB2DCirmClose());
    }

    /// <summary>
    /// Encoding.Default with an appended zero gives the null-terminated bytes that CopyString and
    /// new string(sbyte*) also use; "F-1001" becomes 7 values, the last 0.
    /// </summary>
    static sbyte[] Text(string s)
    {
        return Encoding.Default.GetBytes(s + "\0").Select(b => (sbyte)b).ToArray();
    }

    /// <summary>
    /// new string(sbyte*) reads each buffer up to its first zero byte, so every text field must be
    /// terminated within its 255 bytes.
    /// </summary>
    static void Print(_FOLDJOB* job)
    {
        Console.WriteLine("   jobId " + new string(job->jobId) + ", order " + new string(job->order) + ", quantity " + job->quantity
            + ", pno " + new string(job->pno) + ", partName " + new string(job->partName) + ", thickness " + job->thickness
            + ", length " + job->lengthYSize + ", width " + job->widthXSize + ", unit " + new string(job->unit));
    }
}
