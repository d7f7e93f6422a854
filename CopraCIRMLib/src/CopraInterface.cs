using System;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Xml;        // also in configuration library (Add reference in Project Settings)
using com.zenlario.cirm;

namespace CopraCIRMLib
{
	/// <summary>
	/// CIRM library to be included in the COPRASYSTEM program CB2 D.
	/// Add the new class in COPRA project 'References' to your COPRA source code.
	/// From COPRA source code you have to make a new instance of this library CopraCIRMLib.
	/// If you want to use the CIRM library, you must call the connect function first.
	/// If connection fails, check your configuration in the config.xml file.
	/// This file can be found in the program directory under: CIRM\config\config.xml
	/// </summary>

	public class CopraCirmInterface
	{
		public static string configFile = "CIRM\\config\\config.xml";
		public static LogFile logfile = null;
		public static XmlTextWriter writer = null;
		private static string XMLdocfilename = "CIRM\\log\\DebugHtmlResponse.xml";
		public static CIRMComm cirmComm = null;
        /// <summary>
        /// Static and shared by all instances. The first state change is reported as a transition
        /// from "OFF".
        /// </summary>
        private static string previousState = "OFF";

        //** Main function **/
        public bool Init()
		{
			return _init();
		}

        private bool _init()
        {
            if (logfile == null)
            {
                try
                {
                    // This constructor sets nothing, so the logger stays disabled until
                    // CreateNewLogFileIfNotExist gives it a path and enables it. The catch below
                    // uses the same constructor, so logfile is never left null: its WriteDebug
                    // then returns early instead of throwing.
                    logfile = new LogFile(false);

                    // Takes a relative path, so the log folder resolves against the current
                    // working directory. The trailing slash is needed because the file name is
                    // appended directly to this path.
                    logfile.CreateNewLogFileIfNotExist("CIRM/log/");
                    
                    logfile.WriteStartup();
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    logfile = new LogFile(false);
                }
            }


            // read the data from XML config file
            if ((CirmUtil.ReadConfigInfoFromXMLFile(configFile)) == false) { return false; }

            if (CirmUtil.online == true)
            {
                // create the CIRM communications object if does not exist yet
                if (cirmComm == null)
                {
                    // cirmComm is static, so every instance of this class shares one connection
                    // object. Later calls only retarget its address and station.
                    cirmComm = new CIRMComm(CirmUtil.ipaddress, CirmUtil.machineId);
                }
                else
                {
                    // just change the current station
                    cirmComm.address = CirmUtil.ipaddress;
                    cirmComm.stationId = CirmUtil.machineId;
                }

                // try to validate the credentials with the CIRM service
                if (this.Authenticate(CirmUtil.password) == false)
                {
                    // if fails, get new credentials from user and retry
                    // show the credentials form
                    FormCredentials fc = new FormCredentials();
                    fc.cirmComm = cirmComm;
                    fc.textBoxCirmAddress.Text = CirmUtil.ipaddress;
                    fc.textBoxStationID.Text = CirmUtil.machineId;
                    fc.textBoxPassword.Text = CirmUtil.password;

                    // The dialog is given the shared cirmComm so it can use the connection while
                    // the user edits the values. Only an OK result writes the new values back to
                    // config.xml.
                    if (fc.ShowDialog() == DialogResult.OK)
                    {
                        // change the credentials with new ones
                        CirmUtil.ipaddress = fc.textBoxCirmAddress.Text;
                        CirmUtil.machineId = fc.textBoxStationID.Text;
                        CirmUtil.password = fc.textBoxPassword.Text;

                        if ((CirmUtil.WriteConfigInfoToXMLFile(configFile)) == false) { return false; }
                    }
                    else
                    {
                        // if the credentials dialog window closed, change to offline, but do not save this in the xml file
                        CirmUtil.online = false;
                        return false;
                    }
                } // end if authentication failed

            } // end if machine is online

            if (CirmUtil.online == false)
            {
                // Offline runs write feedback to a new file whose name starts with the time to the
                // minute. A second Init within the same minute builds the same name, and
                // XmlTextWriter replaces that file.
                openXMLfile(CirmUtil.filesDirectory, DateTime.Now.ToString("yyyy-MM-dd-HH-mm") + CirmUtil.sendFileName);
            }

            return true;
        }
        
		/// <summary>
		/// close function has to be called before the COPRA program will be closed.
		/// here the XML file and the log file will be closed.
		/// </summary>
		/// <returns></returns>
		public bool Close()
		{
			return _close();
		}

		private bool _close()
		{
			//Close XML file
			if (writer!=null)
			{
				// Offline mode opened the feedback file; it is closed even when Credentials has
				// switched online since. The static writer is passed in explicitly.
				closeXMLfile(writer);
				writer = null;
			}

			//Close Logfile
			try
			{
				if(logfile!=null)
				{
					logfile.WriteShutdown();
					logfile.Close();
				}
			}
			catch (Exception ex)
			{
				ex.ToString();
				return false;
			}
			
			return true;
		}
        
		/// <summary>
		/// Returns true if online mode is selected.
		/// </summary>
		/// <returns></returns>
		public bool IsOnline()
		{
			return CirmUtil.online;
		}

		public bool Credentials()
		{
			return _credentials();
		}

		private bool _credentials()
		{
			// read the data from XML config file
			if ((CirmUtil.ReadConfigInfoFromXMLFile(configFile)) == false) { return false; }

			// create the CIRM communications object if does not exist yet
			if (cirmComm == null)
			{
				cirmComm = new CIRMComm(CirmUtil.ipaddress, CirmUtil.machineId);
			}
			else
			{
				// just change the current station
				cirmComm.address = CirmUtil.ipaddress;
				cirmComm.stationId = CirmUtil.machineId;
			}

			// show the credentials form
			FormCredentials fc = new FormCredentials();
			fc.cirmComm = cirmComm;
			fc.textBoxCirmAddress.Text = CirmUtil.ipaddress;
			fc.textBoxStationID.Text = CirmUtil.machineId;
			fc.textBoxPassword.Text = CirmUtil.password;

			if (fc.ShowDialog() == DialogResult.OK)
			{
				// change the credentials with new ones
                CirmUtil.online = true;
                CirmUtil.ipaddress = fc.textBoxCirmAddress.Text;
				CirmUtil.machineId = fc.textBoxStationID.Text;
				CirmUtil.password = fc.textBoxPassword.Text;

				// save the changes in the XML file
				if ((CirmUtil.WriteConfigInfoToXMLFile(configFile)) == false) { return false; }
			}
			else
			{
				// if the credentials dialog window closed, change to offline, but do not save this in the xml file
				CirmUtil.online = false;
				return false;
			}

			return true;
		}

		/// <summary>
		/// After authentication successful the 'online' button will be active to send messages to the CIRM host.
		/// </summary>
		/// <param name="password">password for the web service</param>
		/// <returns></returns>
		public bool Authenticate(string password)
		{
			return _authenticate(password);
		}

		private bool _authenticate(string password)
		{
			try
			{
				cirmComm.Authenticate(password);
				logfile.WriteDebug("*** CIRM Authentication successful at: " + CirmUtil.ipaddress + " on machine: " + CirmUtil.machineId);
			}
			catch (Exception ex)
			{
				logfile.WriteDebug("*** Authenticate. Exception: " + ex.Message + " at: " + CirmUtil.ipaddress + " on machine: " + CirmUtil.machineId);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Test if the CIRM server is reachable. Doesn't test if it's the correct server.
		/// </summary>
		/// <param name="verbose">Not used</param>
		/// <returns>true if server is reachable</returns>
		public bool CheckOnlineConnection(bool verbose)
		{
			return _checkOnlineConnection(verbose);
		}

		private bool _checkOnlineConnection(bool verbose)
		{
			try
			{
				cirmComm.TestConnection();
			}
			catch (Exception ex)
			{
				logfile.WriteDebug("*** CheckOnlineConnection. Exception: " + ex.Message);
				return false;
			}

			return true;
		}

		/// <summary>
		/// This function returns the jobId of the job and returns the accompanying profile .
		/// </summary>
		/// <param name="jobId">Input is the jobId</param>
		/// <returns>0 if the job was found, -1 on error</returns>
		public int JobLoads(string jobId, out string profile, out int unitqty, out string unitColor, out string unitMetal, out double unitThickness, out double unitLength, out double unitWidth, out string workId)
		{
			return _jobLoads(jobId, out profile, out unitqty, out unitColor, out unitMetal, out unitThickness, out unitLength, out unitWidth, out workId);
		}

		private int _jobLoads(string jobId, out string profile, out int unitqty, out string unitColor, out string unitMetal, out double unitThickness, out double unitLength, out double unitWidth, out string workId)
		{
			profile = "";
			unitqty = 0;
			unitColor = "";
			unitMetal = "";
			unitThickness = 0;
			unitLength = 0;
			unitWidth = 0;
			workId = "";

			try
			{
				FoldJob[] foldJobs = cirmComm.GetFoldJobs(jobId);
				// On a one-dimensional array, GetLength(0) is the same as Length. An empty result
				// is treated like a missing job and returns -1.
				if (foldJobs == null || foldJobs.GetLength(0) < 1)
				{
					logfile.WriteDebug("*** ERROR JobLoads. No job found for jobId: " + jobId);
					return -1;
				}

				// Only the first job returned for this jobId is used; any further matches are
				// ignored.
				int i = 0;
				profile = foldJobs[i].profileId;
				unitqty = foldJobs[i].quantity;
				unitColor = foldJobs[i].colorName;
				unitMetal = foldJobs[i].metalName;
				unitThickness = foldJobs[i].thickness;
				unitLength = foldJobs[i].length;
				unitWidth = foldJobs[i].width;
				workId = foldJobs[i].workId;
			}
			catch (Exception ex)
			{
				logfile.WriteDebug("*** JobLoads. Exception: " + ex.Message);
				return -1;
			}
			logfile.WriteDebug("*** GetFoldJobs success. jobId: " + jobId + ", profile: " + profile + ", quantity: " + unitqty + ", workId: " + workId);

			return 0;
		}

		/// <summary>
		/// This function returns the joblist of all jobs between startDateTime and EndDateTime.
		/// </summary>
		/// <param name="startDateTime">Input is csharp datetime string format: yyyy-MM-dd HH:mm</param>
		/// <param name="endDateTime">Input is csharp datetime string format: yyyy-MM-dd HH:mm</param>
		/// <param name="workflow">Returns an array of strings with the active jobIds </param>
		/// <returns>Count of jobs in Joblist, 0 on error </returns>
		public int JobLoadsList(string startDateTime, string endDateTime, out string[] workflow, out string[] profile, out int[] unitqty, out string[] unitColor, out string[] unitMetal, out double[] unitThickness, out double[] unitLength, out double[] unitWidth, out string[] workId)
		{
			return _jobLoadsList(startDateTime, endDateTime, out workflow, out profile, out unitqty, out unitColor, out unitMetal, out unitThickness, out unitLength, out unitWidth, out workId);
		}

		private int _jobLoadsList(string startDateTime, string endDateTime, out string[] workflow, out string[] profile,out int[] unitqty, out string[] unitColor, out string[] unitMetal, out double[] unitThickness, out double[] unitLength, out double[] unitWidth, out string[] workId)
		{
			int count = 0;

			// parse the datetime strings into DateTime format
			DateTime start;
			try
			{
				start = DateTime.ParseExact(startDateTime, "yyyy-MM-dd HH:mm", null);
			}
			catch
			{
				// An unparseable start means no lower bound: it falls back to 100 years back. An
				// unparseable end, below, falls back to 100 years ahead.
				DateTime dt = DateTime.Now;
				start = dt.AddYears(-100);
			}

			DateTime end;
			try
			{
				end = DateTime.ParseExact(endDateTime, "yyyy-MM-dd HH:mm", null);
			}
			catch
			{
				end = DateTime.Now.AddYears(100);
			}

			FoldJob[] foldJobs=null;

			try
			{
				foldJobs = cirmComm.GetFoldJobsByDate(start, end);
				// If the call throws, count stays 0 and every out array is returned empty. This is
				// how errors show up to the caller, the same as "no jobs".
				count = foldJobs.GetLength(0);
			}
			catch (Exception ex)
			{
				logfile.WriteDebug("*** JobLoadsList. Exception: " + ex.Message);
			}

			workflow = new string[count];
			profile = new string[count];
			unitqty = new int[count];
			unitColor = new string[count];
			unitMetal = new string[count];
			unitThickness = new double[count];
			unitLength = new double[count];
			unitWidth = new double[count];
			workId = new string[count];

			for (int i = 0; i < count; i++)
			{
				workflow[i] =foldJobs[i].jobId;
				profile[i] = foldJobs[i].profileId;
				unitqty[i] = foldJobs[i].quantity;
				unitColor[i] = foldJobs[i].colorName;
				unitMetal[i] = foldJobs[i].metalName;
				unitThickness[i] = foldJobs[i].thickness;
				unitLength[i] = foldJobs[i].length;
				unitWidth[i] = foldJobs[i].width;
				workId[i] = foldJobs[i].workId;
			}
			return count;
		}

		/// <summary>
		/// This function gets a list of geometric profiles from the specified job.
		/// </summary>
		/// <param name="jobId">Input is the jobId</param>
		/// <returns>Returns an array of profiles with for each profile the geometric data and details</returns>
		public Profile[] GetProfiles(string jobId)
		{
			// get the profiles
			Profile[] profiles = cirmComm.GetProfiles(jobId);
			// profiles is used without a null check. Each profile's raw geometry string is logged
			// in full.
			for (int i = 0; i < profiles.Length; i++)
			{
				logfile.WriteDebug("*** GetProfiles Nr." + i.ToString() + ": ");

				logfile.WriteDebug(profiles[i].geometry);
			}
			return profiles;
		}


        /***************************************** TRACKING FUNCTIONS *********************************************************************/

        /// <summary>
        /// The function SendItemWorkStart sends a message that the Bend Unit has started to fold the item
        /// </summary>
        /// <param name="workId">workId is a unique id of this job</param>
        /// <param name="quantity">number of pieces</param>
        /// <returns>0=OK, -1=Error</returns>
        public int ItemWorkStart(string workId, int quantity)
        {
            int returnResult = 0;

            // One message goes out per piece, so quantity 3 sends three messages. A quantity of 0
            // or less sends nothing and returns 0. If a send fails part way, earlier pieces are
            // already reported when -1 is returned.
            for (int i = 0; i < quantity; i++)
            {
                try
                {
                    cirmComm.SendItemWorkStart(DateTime.Now, workId);
                }
                catch (Exception ex)
                {
                    LogToFile("*** ERROR SendItemWorkStart: " + ex.ToString());
                    return -1;
                }
                LogToFile("*** SendItemWorkStart success. workId: " + workId);
            }
            return returnResult;
        }

        /// <summary>
        /// The function SendItemWorkComplete sends a message that the Bend Unit has ended to fold the item
        /// </summary>
        /// <param name="workId">workId is a unique id of this job</param>
        /// <param name="quantity">number of pieces</param>
        /// <returns>0=OK, -1=Error</returns>
        public int ItemWorkComplete(string workId, int quantity)
        {
            int returnResult = 0;

            // Same per-piece rule as ItemWorkStart: a failure returns -1 after the earlier pieces
            // have already been sent.
            for (int i = 0; i < quantity; i++)
            {
                try
                {
                    cirmComm.SendItemWorkComplete(DateTime.Now, workId);
                }
                catch (Exception ex)
                {
                    LogToFile("*** ERROR SendItemWorkComplete: " + ex.ToString());
                    return -1;
                }
                LogToFile("*** SendItemWorkComplete success. workId: " + workId);
            }
            return returnResult;
        }

        /// <summary>
        /// SendItemDefect sends a message that the item is defect and can not be produced with the current resource.
        /// </summary>
        /// <param name="workId">workId is a unique id of this job</param>
        /// <param name="quantity">number of pieces</param>
        /// <param name="defectCode">predefined defect code</param>
        /// <param name="defectId">name of the item defect</param>
        /// <returns>0=OK, -1=Error</returns>
        public int ItemDefect(string workId, int quantity, string defectCode, string defectId)
        {
            int returnResult = 0;

            // Each piece is reported as its own defect. The empty string is passed in the fourth
            // argument slot of SendItemDefect.
            for (int i = 0; i < quantity; i++)
            {
                try
                {
                    cirmComm.SendItemDefect(defectCode, DateTime.Now, workId, "", defectId);
                }
                catch (Exception ex)
                {
                    LogToFile("*** ERROR SendItemDefect: " + ex.ToString());
                    return -1;
                }
                LogToFile("*** SendItemDefect success. " + "code: " + defectCode + " identifier: " + workId + " itemDefectName: " + defectId);
            }
            return returnResult;
        }

        /// <summary>
        /// The function SendItemWorkAbort sends a message and aborts the current job that the Bend Unit won't work anymore with this item
        /// </summary>
        /// <param name="workId">workId is a unique id of this job</param>
        /// <param name="quantity">number of pieces</param>
        /// <returns>0=OK, -1=Error</returns>
        public int ItemWorkAbort(string workId, int quantity)
        {
            int returnResult = 0;

            // Sends one abort message per piece and stops at the first failure.
            for (int i = 0; i < quantity; i++)
            {
                try
                {
                    cirmComm.SendItemWorkAbort(DateTime.Now, workId);
                }
                catch (Exception ex)
                {
                    LogToFile("*** ERROR SendItemWorkAbort: " + ex.ToString());
                    return -1;
                }
                LogToFile("*** SendItemWorkAbort success. workId: " + workId);
            }
            return returnResult;
        }

        /* Equipment alert */
        /// <summary>
        /// SendEquipmentError sends an alert message to CIRM: "Puncture not filled in correctly", "Punch not correct", "Profile not loaded", "BK not hung up", "Blanking knife not functioning properly","BK missing", "Insufficient accuracy".
        /// </summary>
        /// <param name="type">Type of alert, (profile error, defect etc...)</param>
        /// <param name="alertId">Alert number that comes in (is never 0) </param>
        /// <param name="alertCode">Alert that comes in (ALERT+alertId.type.code)</param>
        /// <param name="active">Boolean 'true', 'false' that tell the CIRM to turn on or off the alert (def resourceAlert) </param>
        /// <returns>0=OK, -1=Error</returns>
        public int EquipmentAlert(string type, string alertId, string alertCode, bool active)
        {
            int returnResult = 0;

            try
            {
                // The literal "not used" fills the fifth argument slot of SendStationAlert. The
                // alert is sent only once, whatever the quantity elsewhere.
                cirmComm.SendStationAlert(active, alertCode, DateTime.Now, alertId, "not used", type);
            }
            catch (Exception ex)
            {
                LogToFile("*** ERROR SendStationAlert: " + ex.ToString());
                return -1;
            }
            LogToFile("*** SendStationAlert success. type: " + type + " alert ID: " + alertId + " alert code: " + alertCode + "active " + active);
            return returnResult;
        }

        /// <summary>
        /// SendEquipmentChangeState sends a state-of-the-art signal (SET-UP, PRODUCING, TEARDOWN, MALFUNCTION)
        /// </summary>
        /// <param name="currentState">The new state of the station</param>
        /// <returns>0=OK, -1=Error</returns>
        public int EquipmentChangeState(string currentState)
        {
            int returnResult = 0;
            try
            {
                cirmComm.SendStationChangeState(currentState, DateTime.Now, previousState,"","");
                LogToFile("*** SendStationChangeState success. CurrentState: " + currentState + " previousState: " + previousState);
            }
            catch (Exception ex)
            {
                LogToFile("*** ERROR SendStationChangeState: " + ex.ToString());
                returnResult = -1;
            }
            // This runs even when sending failed. The next report therefore names this state as
            // the previous one, whether or not the service received it.
            previousState = currentState;
            
            return returnResult;
        }

        /*********************** FILES SAVE FUNCTIONS *******************/
        public void openXMLfile(string filesDirectory, string sendFileName)
        {
            _openXMLfile(filesDirectory,sendFileName);
        }

        private void _openXMLfile(string filesDirectory, string sendFileName)
        {
            try
            {
                //writing the XML-file
                System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
                // A feedback file that an earlier Init opened is completed and let go first. The
                // path is built with a backslash, so filesDirectory is expected without a trailing
                // separator.
                closeXMLfile(writer);
                writer = null;
                writer = new XmlTextWriter(filesDirectory + "\\" + sendFileName, encoding);
                writer.Formatting = Formatting.Indented;
                writer.Indentation = 4;

                //opening and closing XML tags							
                writer.WriteStartDocument();
                // Only the root element is opened here. It stays open until _closeXMLfile writes
                // the end element.
                writer.WriteStartElement("COPRA_CB2D_XMLFeedback");
			}
			catch(Exception ex)
			{
                string ex_string = ex.ToString();
                logfile.WriteDebug("*** saveXMLhead:Cannot save XMLhead. Exception: " + ex_string);
                MessageBox.Show("Cannot save XMLhead.", "Error CIRM", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		public void closeXMLfile(XmlTextWriter writer)
		{
			_closeXMLfile(writer);
		}

		private void _closeXMLfile(XmlTextWriter writer)
		{
			try
			{
                // writer is null when the offline file was never opened, its opening threw or it
                // was closed; in that case there is nothing to close.
                if (writer == null)
				{
					return;
				}
				// Closes the root element opened in _openXMLfile. Flush must come before Close so
				// the buffered tail reaches the file.
				writer.WriteEndElement();					//after all, end xml.

				writer.Flush();
				writer.Close();
			}
			catch (Exception ex)
			{
				string ex_string = ex.ToString();
				logfile.WriteDebug("*** saveXMLfile:Cannot save XMLfile. Exception: " + ex_string);
				MessageBox.Show("Cannot save XMLfile.", "Error CIRM", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
		
		public static string CheckResult(string xmlin)
        {
            return _checkResult(xmlin);
        }

		private static string _checkResult(string xmlin)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// A null resolver stops LoadXml from fetching any external DTD or entity that the
			// response refers to.
			xmlDoc.XmlResolver = null;
			string result = "";
			string responsecode = "0";
			try
			{
				// A reply beginning with "Error" is plain text, not XML, so it returns "-3"
				// before it is parsed.
				if(xmlin.StartsWith("Error"))	{ return "-3";}
				xmlDoc.LoadXml(xmlin);
				// In debug mode every response overwrites the same fixed file. If the log folder
				// is missing, this raises DirectoryNotFoundException and the method returns "-1".
				if (CirmUtil.debug) xmlDoc.Save(XMLdocfilename);

				XmlNodeList response = xmlDoc.GetElementsByTagName("Response");
				// If several Response elements appear, the last one with a "code" attribute wins.
				// The message and type values are read but never used.
				for (int i = 0; i < response.Count; i++)
				{
					XmlAttributeCollection attributes = response[i].Attributes;	

					for (int j = 0; j < response[i].Attributes.Count; j++)
					{
						if (attributes[j].Name.Equals("code"))		result = attributes[j].Value;
						if (attributes[j].Name.Equals("message"))	{ string message = attributes[j].Value; }
						if (attributes[j].Name.Equals("type"))		{ string type = attributes[j].Value; }
					}
				}
			}
            catch (System.IO.DirectoryNotFoundException ex)
            {
                LogToFile("*** DirectoryNotFoundException:" + ex.ToString());
                return "-1";
            }
			catch (Exception ex)
			{
				LogToFile("*** ErrorEventArgs:" + ex.ToString());
				return "-1";
			}

			// Maps the service code to a numeric string. Any code not listed, including a missing
			// one, leaves the default "0".
			if(result.Equals("RETURN"))		{ responsecode = "1"; }
			if(result.Equals("NO ERROR"))	{ responsecode = "0"; }
			if(result.Equals("ERROR"))		{ responsecode = "-1"; }
			if(result.Equals("NO DATA"))	{ responsecode = "-2"; }

			return responsecode;
		}
		
		/// <summary>
		/// Writes only when CirmUtil.debug is set. Calls that use logfile.WriteDebug directly are
		/// logged whenever the logger is enabled.
		/// </summary>
		public static void LogToFile(string msg)
		{
			if (CirmUtil.debug) logfile.WriteDebug(msg);
		}
		
		/// <summary>
		/// RandomNumber returns a random number between min (inclusive) and max (exclusive).
		/// </summary>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <returns>int</returns>
		private  int RandomNumber(int min, int max)
		{
			Random random = new Random();
			return random.Next(min, max);
		}
		
		/// <summary>
		/// SleepFor won't work because we don't have threads in Copra.
		/// </summary>
		/// <param name="millis"></param>
		/// <returns>void</returns>
		private void SleepFor(int millis)
		{
			Thread.Sleep(millis);
		}
		
		/// <summary>
		/// FileDateTime returns current date and time in string form
		/// </summary>
		/// <returns>current date and time in string form </returns>
		public static string FileDateTime()
		{
			DateTime dt;
			string date = string.Empty;

			try
			{
				dt = DateTime.Now;
				// Gives month, day, 24-hour hour, minute and second with no separators. For
				// example, month 3, day 7 at 14:05:09 gives "0307140509".
				date = dt.ToString("MM") + dt.ToString("dd") + dt.ToString("HH") + dt.ToString("mm") + dt.ToString("ss");
				return date;
			}
			catch
			{
				throw;
			}
		}
		
		/// <summary>
		/// Write the xml profile.
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="thickness"></param>
		/// <returns>Number of profiles.</returns>
		public int WriteProfileToXML(string filename, double thickness, int size)
		{
			int geomcount = 0;
			XMLProfile xmlprofile = new XMLProfile();

			return geomcount;
		}
    }

public class LogFile
{
        private TextWriter logdebugfile;
        private string DEFAULT_PATH;
        private string CURRENT_DEBUG_FILE_NAME;
        public string logdebugfilepath;
        private bool logfileenabled = false;
        private  DateTime LastDate = DateTime.Now;

        public LogFile(string path, bool logEnabled)
        {
            DEFAULT_PATH = path;
            // This constructor uses a different file name prefix from the one
            // CreateNewLogFileIfNotExist uses. Because Open only writes when logEnabled is true,
            // passing false gives a logger that writes nothing.
            CURRENT_DEBUG_FILE_NAME = "CIRM_JobLoads_" + DateTime.Now.ToString("MM-dd-yy") + ".log";
            logfileenabled = logEnabled;

            try
            {
                Open(DEFAULT_PATH, true );
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public LogFile(bool t)
        {
        }

        private void Open(string path, bool append)
        {
            logdebugfilepath = path + CURRENT_DEBUG_FILE_NAME;
            try
            {
                if (logfileenabled)
                {
                    // The synchronized wrapper serializes writes made from several threads to the
                    // same log.
                    logdebugfile = TextWriter.Synchronized(new StreamWriter(logdebugfilepath, append));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void WriteDebug(string line)
        {
            DateTime time = DateTime.Now;
            if (!logfileenabled)
                return;
            // When the first write on a new day arrives, a note is written to the old file, the
            // old file is closed, and a new dated file is opened with append false, replacing any
            // file of that name. Close clears logfileenabled, so it must be set to true again
            // before Open.
            if (LastDate.Day != time.Day)
            {
                CURRENT_DEBUG_FILE_NAME = "CB2D_CIRM_" + DateTime.Now.ToString("MM-dd-yy") + ".LOG";
                logdebugfile.WriteLine("New logfile created: " + DEFAULT_PATH + CURRENT_DEBUG_FILE_NAME);
                logdebugfile.WriteLine("*******************************************************************");
				Close();
                logfileenabled = true;
                Open(DEFAULT_PATH, false);
                LastDate = time;
            }
            if (logdebugfile != null)
                logdebugfile.WriteLine(time.ToString() + "." + time.Millisecond.ToString("D3") + "\t" + line);
            // Flushing after every line keeps the file complete if the host process ends abruptly.
            Flush();
        }

        public void CreateNewLogFileIfNotExist(string path)
        {
            Close();
            logfileenabled = true;
            DEFAULT_PATH = path;
            CURRENT_DEBUG_FILE_NAME = "CB2D_CIRM_" + DateTime.Now.ToString("MM-dd-yy") + ".log";

            // Reopening an existing file for today appends, so several program starts on one day
            // share one log.
            if (System.IO.File.Exists(DEFAULT_PATH + CURRENT_DEBUG_FILE_NAME))
                Open(DEFAULT_PATH, true);
            else
            {
                Open(DEFAULT_PATH, false);

                WriteDebug("New Logfile Created");
                WriteDebugSeparator();
            }
        }

        public void CreateNewLogFile(string path)
        {
            Close();
            logfileenabled = true;
            DEFAULT_PATH = path;
            CURRENT_DEBUG_FILE_NAME = "CB2D_CIRM_" + DateTime.Now.ToString("MM-dd-yy") + ".log";

            Open(DEFAULT_PATH, false);
            WriteDebug("New Logfile Created");
            WriteDebugSeparator();
        }

        public void WriteStartup()
        {
            if (logfileenabled)
            {
                WriteDebugSeparator();
                WriteDebug("CIRM Startup");
                WriteDebugSeparator();
            }
        }

        public void WriteShutdown()
        {
            if (logfileenabled)
            {
                WriteDebugSeparator();
                WriteDebug("CIRM Shutdown");
                WriteDebugSeparator();
            }
        }

        public void WriteError(string line)
        {
            WriteDebug("ERROR:\t" + line);
        }

        public void WriteWarning(string line)
        {
            WriteDebug("WARNING:\t" + line);
        }

        public void WriteMessageReceived(string line)
        {
            WriteDebug("MESSAGE RECEIVED:\t" + line);
        }

        public void WriteMessageSent(string line)
        {
            WriteDebug("MESSAGE SENT:\t" + line);
        }

        public void WriteDebugSeparator()
        {
            // Writes straight to the stream, skipping both the enabled check and the day rollover
            // done in WriteDebug.
            logdebugfile.WriteLine("*******************************************************");
        }

        public void WriteDBError(string line)
        {
            WriteDBMessage("ERROR:\t" + line);
        }

        public void WriteDBWarning(string line)
        {
            WriteDBMessage("WARNING:\t" + line);
        }

        public void WriteDBConnectionAttemp(string line)
        {
            WriteDBMessage("Connection Attempt:\t" + line);
        }

        public void WriteDBConnectionFailed(string line)
        {
            WriteDBError("Connection Failed:\t" + line);
        }

        public void WriteDBConnectionStablished(string line)
        {
            WriteDBMessage("Connection Established:\t" + line);
        }

        public void WriteDBConnectionClosed(string line)
        {
            WriteDBMessage("Connection Closed:\t" + line);
        }

        public void WriteDBMessage(string line)
        {
            WriteDebug("DATA BASE:\t" + line);
        }

        public void Flush()
        {
            if (logdebugfile != null)
                logdebugfile.Flush();
        }

        /// <summary>
        /// This only disables the logger; the closed writer stays referenced. Opening again
        /// replaces it.
        /// </summary>
        public void Close()
        {
            if (logdebugfile != null)
            {
                logdebugfile.Close();
                logfileenabled = false;
            }
        }

        public void WriteMessageAcknowledged(string line)
        {
            WriteDebug("MESSAGE ACKNOWLEDGED:\t" + line);
        }
       
        public static void LogStatistics(string success, string warn, string err, string days, string daysUnit, string time, string avrg, string lmsg, string dmsg, string path)
        {
            TextWriter tempwriter = null;
            try
            {
                // Appends to statistics.txt, so each call adds one block. The path needs a
                // trailing separator.
                tempwriter = new StreamWriter(path + "statistics.txt", true);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            tempwriter.WriteLine("Statistics:\t" + DateTime.Now.ToString());
            tempwriter.WriteLine("Messages Received:\tSuccessful:\t" + success + "\tWarning:\t" + warn + "\tErrors:\t" + err);
            tempwriter.WriteLine("Uptime:\t" + days + " " + daysUnit + "\t" + time + " HH:MM:SS");
            tempwriter.WriteLine("Average (Msgs/min):\t" + avrg);
            tempwriter.WriteLine("*******************************************************");
            tempwriter.Close();
        }		
    }//Class LogFile
}
