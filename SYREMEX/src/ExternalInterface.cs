/*
 * Sends shop-floor events and queries to a remote servlet as XML over HTTP POST. Public event
 * methods such as JobStart, PanelAbort, Alarm and CoilUsage fill fixed values into one of the
 * generic builders, for example ProductionStore, RepairStore or AlertStore. Each builder wraps a
 * single command element in an InterfaceExecutionRequest root that carries the stored credentials,
 * then hands the serialized text to DoCmd. DoCmd posts that text to the address formed from the
 * constructor's host and servlet name and returns the response body as a string. Each builder
 * catches failures and returns them as text instead of throwing, so callers must inspect the
 * returned string. The only shared state is the four connection fields, which are set once in the
 * constructor.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Xml.XPath;

namespace SYREMEX
{
	/// <summary>
	/// Summary description for ExternalInterface.
	/// </summary>
	public class ExternalInterface
	{
		/// <summary>
		/// Connection settings read by every builder and by DoCmd, and written only in the
		/// constructor. username and password go into each request root as the userid and password
		/// attributes; ipaddress and servletid together form the POST target.
		/// </summary>
		private string ipaddress,servletid,username,password;

		private static readonly int BUFSIZE = 16384;

		/// <summary>
		/// Stores the four settings without any check; note the argument order of host, servlet
		/// name, user, then password. No connection is made here, so a bad address shows up later
		/// only as an error string returned from DoCmd.
		/// </summary>
		public ExternalInterface(string _ip,string _sname,string _userid,string _password)
		{
			servletid = _sname;
			ipaddress = _ip;
			username = _userid;
			password = _password;
		}

		/// <summary>
		/// Asks for the workflow list of one station and workflow, with workorder, customer, item
		/// and status left empty. The reply is the server's text, passed back unparsed.
		/// </summary>
		public string JobLoads(string stationId, string workflow, string startDateTime, string endDateTime)
		{
			string res = GetWorkflowList(stationId,workflow,"","","","",startDateTime,endDateTime);

			return(res);
		}

		/// <summary>
		/// Reports a job start as a ProductionStore record. qtyStarted is the given quantity, while
		/// qtyCompleted, qtyFailed and both elapsed times are "0"; shift, lane and zone are fixed
		/// at "1". For quantity "5" the element carries qtyStarted="5" qtyCompleted="0"
		/// qtyFailed="0".
		/// </summary>
		public string JobStart(string dateTime, string machineId, string profile, string jobId, string quantity)
		{
			string res = ProductionStore("ItemWorkStart",dateTime,machineId,"1",profile,jobId,"","ACTIVE",quantity,
				"0","0","1","1","0","0");

			return(res);
		}

		/// <summary>
		/// Same record shape as JobStart, but with activity ItemWorkComplete, qtyCompleted equal to
		/// qtyStarted and the caller's elapsed time. qtyFailed stays "0", so this method cannot
		/// report a partly failed job.
		/// </summary>
		public string JobComplete(string dateTime, string machineId, string profile, string jobId, string quantity, string elaspedTime)
		{
			string res = ProductionStore("ItemWorkComplete",dateTime,machineId,"1",profile,jobId,"","ACTIVE",quantity,
				quantity,"0","1","1","0",elaspedTime);

			return(res);
		}

		/// <summary>
		/// Identical to JobComplete except for the activity name; the panel identifier goes into
		/// instanceId.
		/// </summary>
		public string PanelComplete(string dateTime, string machineId, string profile, string panelId, string quantity, string elaspedTime)
		{
			string res = ProductionStore("PanelComplete",dateTime,machineId,"1",profile,panelId,"","ACTIVE",quantity,
				quantity,"0","1","1","0",elaspedTime);

			return(res);
		}

		/// <summary>
		/// Writes two records in sequence. The first is a ProductionStore with the whole quantity
		/// counted as failed and none completed; the second is a RepairStore carrying the defect
		/// code.
		/// </summary>
		public string PanelAbort(string dateTime, string machineId, string profile, string panelId, string quantity, string elaspedTime, string defect)
		{
			string res = ProductionStore("PanelAbort",dateTime,machineId,"1",profile,panelId,"","ACTIVE",quantity,
				"0",quantity,"1","1","0",elaspedTime);

            // This request runs whatever the first one returned, and its reply replaces res, so
            // the caller sees only the RepairStore result. The profile lands in itemProcess, the
            // configured user name fills both userId and changedBy, and sequence is fixed at "1".
            res = RepairStore("", "PanelAbort", dateTime, machineId, panelId, username, "ACTIVE", "", "", defect, "", "", "", quantity, "1", "", "", "", profile, "", username);

			return(res);
		}

		/// <summary>
		/// Sends an AlertStore with activity EquipmentAlarm and alert type PERSONALSAFETY. laneList
		/// and zoneList are fixed at "1", the status code sent is ACTIVE, and userId is the
		/// configured account.
		/// </summary>
		public string Alarm(string dateTime,string machineId, string alertId, string instanceId, string description, string status)
		{
			string res = AlertStore("","EquipmentAlarm",dateTime,machineId,"PERSONALSAFETY",alertId,instanceId,description,
				username,"","","","1","1","ACTIVE");
			return(res);
		}

        /// <summary>
        /// Same as Alarm apart from activity EquipmentWarning and alert type ITEMSAFETY.
        /// </summary>
        public string Event(string dateTime, string machineId, string alertId, string instanceId, string description, string status)
		{
			string res = AlertStore("","EquipmentWarning",dateTime,machineId,"ITEMSAFETY",alertId,instanceId,description,
				username,"","","","1","1","ACTIVE");
			return(res);
		}

		/// <summary>
		/// Passes the caller's activity straight through to ParameterDataStore. fromParameterValue
		/// is sent empty, and nominal, minimum, maximum and increment are all sent as "0".
		/// </summary>
		public string Parameter(string activity,string dateTime, string machineId, string parameterId, string parameterType,
			string parameterValue, string parameterUnits, string instanceId, string description)
		{
			string res = ParameterDataStore(activity,dateTime,machineId,parameterId,parameterType,"",parameterValue,parameterUnits,
				"0","0","0","0",instanceId,description);

			return(res);
		}

		/// <summary>
		/// Updates quantities and status for one workflow at a station through
		/// WorkflowDetailUpdate. rowId, workorder and every item, routing and unit field are sent
		/// as empty strings.
		/// </summary>
		public string Workflow(string workflow, string dateTime, string machineId,string qtyStarted,string qtyCompleted,
			string qtyFailed, string status, string userId)
		{
			string res = WorkflowDetailUpdate("",workflow,"","",machineId,dateTime,"","","","","","","","","","","",
				qtyStarted,qtyCompleted,qtyFailed,status,userId);

			return(res);
		}

		/// <summary>
		/// Records coil consumption as an ItemInventoryUpdate with units LINEARFEET. The machine
		/// identifier is written as location and the quantity as itemQuantity; itemId, revision,
		/// price, reorder, capacity and status are left empty.
		/// </summary>
		public string CoilUsage(string dateTime, string itemInstanceId, string weight, string quantity, string machineId, string userId)
		{
			string res = ItemInventoryUpdate("",dateTime,"","",itemInstanceId,"LINEARFEET","",weight,"","",quantity,
				machineId,"",userId);

			return(res);
		}


		/// <summary>
		/// Sends a ProductionStore record with activity OptCutComplete, then an OptimizeBlankUpdate
		/// marked COMPLETE for the same panel.
		/// </summary>
		public string OptCutFeedback(string dateTime, string machineId, string unitColor, string unitLength, string quantity, string panelId, string profile, string workflow,string userId)
		{
			string res = ProductionStore("OptCutComplete",dateTime,machineId,"1",profile,panelId,"","ACTIVE",quantity,
				quantity,"0","1","1","0","0");

			// The panel identifier is reused as the rowId of the blank record, and width and gauge
			// are sent empty. This reply overwrites the ProductionStore reply, so only the second
			// result is returned.
			res = OptimizeBlankFeedback(panelId,dateTime,unitColor,unitLength,"","",quantity,workflow,profile,"COMPLETE",userId);

			return(res);
		}

		/// <summary>
		/// Follows the same two steps as OptCutFeedback, but its ProductionStore record uses
		/// activity OptSlitComplete and sends laneList and zoneList as "0" instead of "1".
		/// </summary>
		public string OptSlitFeedback(string dateTime, string machineId, string unitColor, string unitLength, string quantity, string panelId, string profile, string workflow, string userId)
		{
			string res = ProductionStore("OptSlitComplete",dateTime,machineId,"1",profile,panelId,"","ACTIVE",quantity,
				quantity,"0","0","0","0","0");

			// As in OptCutFeedback, the returned string is the OptimizeBlankUpdate reply alone.
			res = OptimizeBlankFeedback(panelId,dateTime,unitColor,unitLength,"","",quantity,workflow,profile,"COMPLETE",userId);

			return(res);
		}

		
		/// <summary>
		/// Logs a defect as a RepairStore with activity DefectInput. The process argument goes to
		/// itemProcess; reason, component and reference designators are empty; the configured user
		/// fills both userId and changedBy.
		/// </summary>
		public string DefectInput(string dateTime, string machineId, string process, string instanceId, string quantity, string defect, string comment)
		{
			string res = RepairStore("","DefectInput",dateTime,machineId,instanceId,username,
				"ACTIVE","","",defect,"","","",quantity,
				"1",comment,"","",process,"",username);

			return(res);
		}

		/// <summary>
		/// Like DefectInput, but also sends reason, component and refDesList. Here userId is left
		/// empty and only changedBy carries the configured user.
		/// </summary>
		public string DefectReasonInput(string dateTime, string machineId, string process, string instanceId, string quantity, string defect, string reason, string component, string refdes, string comment)
		{
			string res = RepairStore("","DefectInput",dateTime,machineId,instanceId,"",
				"ACTIVE","","",defect,reason,component,refdes,quantity,
				"1",comment,"","",process,"",username);

			return(res); 
		}

		//        <xsd:complexType name="AlertStore">
		//<xsd:attribute name="rowId" type="xsd:long" />
		//<xsd:attribute name="activity" type="xsd:long" />
		//<xsd:attribute name="dateTime" type="xsd:string" />
		//<xsd:attribute name="alertType" type="xsd:string" />
		//<xsd:attribute name="alertId" type="xsd:string" />
		//<xsd:attribute name="instanceId" type="xsd:string" />
		//<xsd:attribute name="stationId" type="xsd:string" />
		//<xsd:attribute name="recipeRef" type="xsd:string" />
		//<xsd:attribute name="moduleRef" type="xsd:string" />
		//<xsd:attribute name="recipeStep" type="xsd:string" />
		//<xsd:attribute name="laneList" type="xsd:string" />
		//<xsd:attribute name="zoneList" type="xsd:string" />
		//<xsd:attribute name="description" type="xsd:string" />
		//<xsd:attribute name="statusCode" type="xsd:string" />
		//<xsd:attribute name="userId" type="xsd:string" />
		//</xsd:complexType>
		public string AlertStore(string rowId, string activity, string dateTime, string stationId, string alertType, string alertId, string instanceId, string description, 
			string userId, string recipeRef, string moduleRef, string recipeStep, string laneList, string zoneList, string status)
		{
			// Every builder below follows this pattern: build the request in a fresh XmlDocument,
			// serialize it with OuterXml and pass it to DoCmd. retStr is always replaced, either
			// by DoCmd's reply or by the error text in the catch.
			string retStr="-1";

			XmlDocument xmlAerCmd = new XmlDocument();
			XmlDeclaration xmlAerDec = xmlAerCmd.CreateXmlDeclaration("1.0", null, null);

			try
			{            
				// The root carries the stored credentials as plain attributes, and the command
				// element is its only child. The serialized text has no XML declaration, for
				// example <InterfaceExecutionRequest userid="u" password="p"><AlertStore rowId=""
				// ... /></InterfaceExecutionRequest>.
				XmlElement xmlRoots = xmlAerCmd.CreateElement("InterfaceExecutionRequest");
				xmlRoots.SetAttribute("userid",username);
				xmlRoots.SetAttribute("password",password);
				xmlAerCmd.AppendChild(xmlRoots);

				XmlElement xmlRo = xmlAerCmd.CreateElement("AlertStore");
				// Attributes are serialized in the order they are set, and an empty string still
				// appears as attr="". XmlDocument escapes quotes, ampersands and angle brackets in
				// values when it writes OuterXml.
				xmlRo.SetAttribute("rowId",rowId);
				xmlRo.SetAttribute("activity",activity);
				xmlRo.SetAttribute("dateTime",dateTime);
				xmlRo.SetAttribute("alerType",alertType);
				xmlRo.SetAttribute("alertId",alertId);
				xmlRo.SetAttribute("alertInstanceId",instanceId);
				xmlRo.SetAttribute("stationId",stationId);
				xmlRo.SetAttribute("recipeRef",recipeRef);
				xmlRo.SetAttribute("moduleRef",moduleRef);
				xmlRo.SetAttribute("recipeStep",recipeStep);
				xmlRo.SetAttribute("laneList",laneList);
				xmlRo.SetAttribute("zoneList",zoneList);
				xmlRo.SetAttribute("description",description);
				xmlRo.SetAttribute("statusCode",status);
				xmlRo.SetAttribute("userId",userId);
				xmlRoots.AppendChild(xmlRo);

				// DoCmd catches its own exceptions, so this catch mainly covers failures while
				// building the document.
				retStr = DoCmd(xmlAerCmd.OuterXml);

			}
			catch(Exception ex)
			{
				// The error is both logged and returned, so callers must check the returned text
				// for the Error: prefix rather than expect an exception.
				System.Console.Write("Error:AlertStore:EventArgs:"+ex.ToString());
				retStr = "Error:AlertStore:EventArgs:"+ex.ToString();
			}

			// Console.Write adds no newline, so this log entry runs straight into the next one.
			System.Console.Write("Ending AlertStore: Cmd:"+retStr+":");
			return(retStr);
		}

		//        <xsd:complexType name="ProductionStore">
		//<xsd:attribute name="activity" type="xsd:long" />
		//<xsd:attribute name="dateTime" type="xsd:string" />
		//<xsd:attribute name="stationId" type="xsd:string" />
		//<xsd:attribute name="shiftId" type="xsd:string" />
		//<xsd:attribute name="productId" type="xsd:string" />
		//<xsd:attribute name="instanceId" type="xsd:string" />
		//<xsd:attribute name="eventId" type="xsd:string" />
		//<xsd:attribute name="status" type="xsd:string" />
		//<xsd:attribute name="qtyStarted" type="xsd:string" />
		//<xsd:attribute name="qtyCompleted" type="xsd:string" />
		//<xsd:attribute name="qtyFailed" type="xsd:string" />
		//<xsd:attribute name="laneList" type="xsd:string" />
		//<xsd:attribute name="zoneList" type="xsd:string" />
		//<xsd:attribute name="elaspedQueueTime" type="xsd:short" />
		//<xsd:attribute name="elaspedTime" type="xsd:short" />
		//</xsd:complexType>
		public string ProductionStore(string activity, string dateTime, string stationId,string shiftId, string productId, string instanceId, string eventId, 
			string status, string qtyStarted, string qtyCompleted, string qtyFailed, string laneList, string zoneList, string elapsedQueueTime, string elaspedTime )
		{
			// Same build-and-send pattern as AlertStore. Quantities and times arrive as strings
			// and are sent exactly as given, with no numeric check.
			string retStr="-1";

			XmlDocument xmlAerCmd = new XmlDocument();
			XmlDeclaration xmlAerDec = xmlAerCmd.CreateXmlDeclaration("1.0", null, null);

			try
			{            
				XmlElement xmlRoots = xmlAerCmd.CreateElement("InterfaceExecutionRequest");
				xmlRoots.SetAttribute("userid",username);
				xmlRoots.SetAttribute("password",password);
				xmlAerCmd.AppendChild(xmlRoots);

				XmlElement xmlRo = xmlAerCmd.CreateElement("ProductionStore");
				xmlRo.SetAttribute("activity",activity);
				xmlRo.SetAttribute("dateTime",dateTime);
				xmlRo.SetAttribute("shiftId",shiftId);
				xmlRo.SetAttribute("stationId",stationId);
				xmlRo.SetAttribute("status",status);
				xmlRo.SetAttribute("productId",productId);
				xmlRo.SetAttribute("instanceId",instanceId);
				xmlRo.SetAttribute("qtyStarted",qtyStarted);
				xmlRo.SetAttribute("qtyCompleted",qtyCompleted);
				xmlRo.SetAttribute("qtyFailed",qtyFailed);
				xmlRo.SetAttribute("laneList",laneList);
				xmlRo.SetAttribute("zoneList",zoneList);
				xmlRo.SetAttribute("eventId",eventId);
				// The attribute names elaspedQueueTime and elaspedTime must match the schema names
				// above letter for letter, so the server receives these exact spellings.
				xmlRo.SetAttribute("elaspedQueueTime",elapsedQueueTime);
				xmlRo.SetAttribute("elaspedTime",elaspedTime);
				xmlRoots.AppendChild(xmlRo);

				retStr = DoCmd(xmlAerCmd.OuterXml);

			}
			catch(Exception ex)
			{
				// On failure the exception text takes the place of the reply, as in the other
				// builders.
				System.Console.Write("Error:ProductionStore:EventArgs:"+ex.ToString());
				retStr = "Error:ProductionStore:EventArgs:"+ex.ToString();
			}

			System.Console.Write("Ending ProductionStore: Cmd:"+retStr+":");

			return(retStr);
		}

		//        <xsd:complexType name="ParameterDataStore">
		//<xsd:attribute name="activity" type="xsd:long" />
		//<xsd:attribute name="dateTime" type="xsd:string" />
		//<xsd:attribute name="stationId" type="xsd:string" />
		//<xsd:attribute name="parameterId" type="xsd:string" />
		//<xsd:attribute name="parameterType" type="xsd:string" />
		//<xsd:attribute name="fromParameterValue" type="xsd:string" />
		//<xsd:attribute name="parameterValue" type="xsd:string" />
		//<xsd:attribute name="parameterUnits" type="xsd:string" />
		//<xsd:attribute name="nominal" type="xsd:string" />
		//<xsd:attribute name="minimum" type="xsd:string" />
		//<xsd:attribute name="maximum" type="xsd:string" />
		//<xsd:attribute name="increment" type="xsd:string" />
		//<xsd:attribute name="instanceId" type="xsd:string" />
		//<xsd:attribute name="description" type="xsd:string" />
		//</xsd:complexType>
		public string ParameterDataStore(string activity, string dateTime, string stationId, string parameterId,string parameterType, string fromParameterValue, string parameterValue, string parameterUnits, string nominal, string minimum, string maximum, string increment, string instanceId, string description )
		{
			// Same pattern as AlertStore, with fourteen attributes each copied one to one from an
			// argument of the same meaning.
			string retStr="-1";

			XmlDocument xmlAerCmd = new XmlDocument();
			XmlDeclaration xmlAerDec = xmlAerCmd.CreateXmlDeclaration("1.0", null, null);

			try
			{            
				XmlElement xmlRoots = xmlAerCmd.CreateElement("InterfaceExecutionRequest");
				xmlRoots.SetAttribute("userid",username);
				xmlRoots.SetAttribute("password",password);
				xmlAerCmd.AppendChild(xmlRoots);

				XmlElement xmlRo = xmlAerCmd.CreateElement("ParameterDataStore");
				xmlRo.SetAttribute("activity",activity);
				xmlRo.SetAttribute("dateTime",dateTime);
				xmlRo.SetAttribute("stationId",stationId);
				xmlRo.SetAttribute("parameterId",parameterId);
				xmlRo.SetAttribute("parameterType",parameterType);
				xmlRo.SetAttribute("fromParameterValue",fromParameterValue);
				xmlRo.SetAttribute("parameterValue",parameterValue);
				xmlRo.SetAttribute("parameterUnits",parameterUnits);
				xmlRo.SetAttribute("nominal",nominal);
				xmlRo.SetAttribute("minimum",minimum);
				xmlRo.SetAttribute("maximum",maximum);
				xmlRo.SetAttribute("increment",increment);
				xmlRo.SetAttribute("instanceId",instanceId);
				xmlRo.SetAttribute("description",description);
				xmlRoots.AppendChild(xmlRo);

				retStr = DoCmd(xmlAerCmd.OuterXml);

			}
			catch(Exception ex)
			{
				System.Console.Write("Error:ParameterDataStore:EventArgs:"+ex.ToString());
				retStr = "Error:ParameterDataStore:EventArgs:"+ex.ToString();
			}

			System.Console.Write("Ending ParameterDataStore: Cmd:"+retStr+":");

			return(retStr);
		}


		//        <xsd:complexType name="RepairStore">
		//<xsd:attribute name="rowId" type="xsd:long" />
		//<xsd:attribute name="activity" type="xsd:long" />
		//<xsd:attribute name="dateTime" type="xsd:string" />
		//<xsd:attribute name="stationId" type="xsd:string" />
		//<xsd:attribute name="instanceId" type="xsd:string" />
		//<xsd:attribute name="userId" type="xsd:string" />
		//<xsd:attribute name="status" type="xsd:string" />
		//<xsd:attribute name="parentId" type="xsd:string" /> // product type
		//<xsd:attribute name="imageId" type="xsd:string" /> // this is the stage name.
		//<xsd:attribute name="defectCode" type="xsd:string" />
		//<xsd:attribute name="reasonCode" type="xsd:string" />
		//<xsd:attribute name="componentId" type="xsd:string" />
		//<xsd:attribute name="refDesList" type="xsd:string" />
		//<xsd:attribute name="qtyFailed" type="xsd:string" />
		//<xsd:attribute name="sequence" type="xsd:short" />
        //<xsd:attribute name="comment" type="xsd:string" />
		//<xsd:attribute name="sessionRef" type="xsd:string" />
		//<xsd:attribute name="processMode" type="xsd:string" />
		//<xsd:attribute name="itemProcess" type="xsd:string" />
		//<xsd:attribute name="processStep" type="xsd:string" />
		//<xsd:attribute name="changedBy" type="xsd:string" />
		//</xsd:complexType>
		public string RepairStore(string rowId, string activity, string dateTime, string stationId, string instanceId, string userId,  
			string status, string parentId, string imageId, string defectCode, string reasonCode, string componentId, string refDesList, string qtyFailed, string sequence, string comment, string sessionRef, string processMode, string itemProcess,string processStep, string changedBy)
		{
			// Same pattern, with twenty-one arguments each written to one attribute.
			string retStr="-1";

			XmlDocument xmlAerCmd = new XmlDocument();
			XmlDeclaration xmlAerDec = xmlAerCmd.CreateXmlDeclaration("1.0", null, null);

			try
			{            
				XmlElement xmlRoots = xmlAerCmd.CreateElement("InterfaceExecutionRequest");
				xmlRoots.SetAttribute("userid",username);
				xmlRoots.SetAttribute("password",password);
				xmlAerCmd.AppendChild(xmlRoots);

				XmlElement xmlRo = xmlAerCmd.CreateElement("RepairStore");
				xmlRo.SetAttribute("rowId",rowId);
				xmlRo.SetAttribute("activity",activity);
				xmlRo.SetAttribute("dateTime",dateTime);
				xmlRo.SetAttribute("stationId",stationId);
				xmlRo.SetAttribute("instanceId",instanceId);
				xmlRo.SetAttribute("userId",userId);
				xmlRo.SetAttribute("status",status);
				xmlRo.SetAttribute("parentId",parentId); // product type 
				xmlRo.SetAttribute("imageId",imageId); // stage
				xmlRo.SetAttribute("defectCode",defectCode);
				xmlRo.SetAttribute("reasonCode",reasonCode);
				xmlRo.SetAttribute("componentId",componentId);
				xmlRo.SetAttribute("refDesList",refDesList);
				// The argument is named qtyFailed but the attribute sent is quantity; callers such
				// as PanelAbort pass the failed count here.
				xmlRo.SetAttribute("quantity",qtyFailed);
				xmlRo.SetAttribute("sequence",sequence);
				xmlRo.SetAttribute("comment",comment);
				xmlRo.SetAttribute("sessionRef",sessionRef);
				xmlRo.SetAttribute("processMode",processMode);
				xmlRo.SetAttribute("itemProcess",itemProcess);
				xmlRo.SetAttribute("processStep",processStep);
				xmlRo.SetAttribute("changedBy",changedBy);



				xmlRoots.AppendChild(xmlRo);

				retStr = DoCmd(xmlAerCmd.OuterXml);

			}
			catch(Exception ex)
			{
				System.Console.Write("Error:RepairStore:EventArgs:"+ex.ToString());
				retStr = "Error:RepairStore:EventArgs:"+ex.ToString();
			}

			System.Console.Write("Ending RepairStore: Cmd:"+retStr+":");

			return(retStr);
		}

		//        <xsd:complexType name="ItemInventoryUpdate">
		//<xsd:attribute name="rowId" type="xsd:long" />
		//<xsd:attribute name="dateTime" type="xsd:string" />
		//<xsd:attribute name="itemId" type="xsd:string" />
		//<xsd:attribute name="revision" type="xsd:string" />
		//<xsd:attribute name="itemInstanceId" type="xsd:string" />
		//<xsd:attribute name="itemUnits" type="xsd:string" />
		//<xsd:attribute name="itemPrice" type="xsd:string" />
		//<xsd:attribute name="weight" type="xsd:string" />
		//<xsd:attribute name="itemReorder" type="xsd:string" />
		//<xsd:attribute name="itemCapacity" type="xsd:string" />
		//<xsd:attribute name="itemQuantity" type="xsd:string" />
		//<xsd:attribute name="location" type="xsd:string" />
		//<xsd:attribute name="status" type="xsd:string" />
		//<xsd:attribute name="changedBy" type="xsd:string" />
		//</xsd:complexType>
		public string ItemInventoryUpdate(string rowId, string dateTime, string itemId, string revision,string itemInstanceId,
			string itemUnits, string itemPrice, string weight, string itemReorder, string itemCapacity, string itemQuantity, string location, string status, string userId)
		{
			// Logs the item identifier before building. CoilUsage passes an empty itemId, so its
			// log line shows nothing after the equals sign.
			System.Console.Write("Starting ItemInventoryUpdate: itemId = "+itemId+ "\n");
			string retStr="-1";

			XmlDocument xmlAerCmd = new XmlDocument();
			XmlDeclaration xmlAerDec = xmlAerCmd.CreateXmlDeclaration("1.0", null, null);

			try
			{            
				XmlElement xmlRoots = xmlAerCmd.CreateElement("InterfaceExecutionRequest");
				xmlRoots.SetAttribute("userid",username);
				xmlRoots.SetAttribute("password",password);
				xmlAerCmd.AppendChild(xmlRoots);

				XmlElement xmlRo = xmlAerCmd.CreateElement("ItemInventoryUpdate");
				xmlRo.SetAttribute("rowId",rowId);
				xmlRo.SetAttribute("dateTime",dateTime);
				xmlRo.SetAttribute("itemId",itemId);
				xmlRo.SetAttribute("revision",revision);
				xmlRo.SetAttribute("itemInstanceId",itemInstanceId);
				xmlRo.SetAttribute("itemUnits",itemUnits);
				xmlRo.SetAttribute("itemPrice",itemPrice);
				xmlRo.SetAttribute("weight",weight);
				xmlRo.SetAttribute("itemReorder",itemReorder);
				xmlRo.SetAttribute("itemCapacity",itemCapacity);
				xmlRo.SetAttribute("itemQuantity",itemQuantity);
				xmlRo.SetAttribute("location",location);
				xmlRo.SetAttribute("status",status);
				// The userId argument is sent as changedBy; this element has no separate userId
				// attribute.
				xmlRo.SetAttribute("changedBy",userId);
				xmlRoots.AppendChild(xmlRo);

				retStr = DoCmd(xmlAerCmd.OuterXml);

			}
			catch(Exception ex)
			{
				System.Console.Write("Error:ItemInventoryUpdate:EventArgs:"+ex.ToString());
				retStr = "Error:ItemInventoryUpdate:EventArgs:"+ex.ToString();
			}

			System.Console.Write("Ending ItemInventoryUpdate: Cmd:"+retStr+":");

			return(retStr);
		}


		//        <xsd:complexType name="WorkflowDetailUpdate">
		//<xsd:attribute name="rowId" type="xsd:long" />
		//<xsd:attribute name="workflow" type="xsd:string" />
		//<xsd:attribute name="workorder" type="xsd:string" />
		//<xsd:attribute name="workorderLine" type="xsd:string" />
		//<xsd:attribute name="stationId" type="xsd:string" />
		//<xsd:attribute name="dateTime" type="xsd:string" />
		//<xsd:attribute name="itemId" type="xsd:string" />
		//<xsd:attribute name="revision" type="xsd:string" />
		//<xsd:attribute name="routing" type="xsd:string" />
		//<xsd:attribute name="routingLine" type="xsd:string" />
		//<xsd:attribute name="unitQty" type="xsd:string" />
		//<xsd:attribute name="unitLength" type="xsd:string" />
		//<xsd:attribute name="unitWidth" type="xsd:string" />
		//<xsd:attribute name="unitGauge" type="xsd:string" />
		//<xsd:attribute name="unitColor" type="xsd:string" />
		//<xsd:attribute name="foldPitch" type="xsd:string" />
		//<xsd:attribute name="materialQuality" type="xsd:string" />
		//<xsd:attribute name="qty_Started" type="xsd:string" />
		//<xsd:attribute name="qty_Completed" type="xsd:string" />
		//<xsd:attribute name="qty_Failed" type="xsd:string" />
		//<xsd:attribute name="statusCode" type="xsd:string" />
		//<xsd:attribute name="changedBy" type="xsd:string" />
		//</xsd:complexType>
		public string WorkflowDetailUpdate(string rowId, string workflow,string workorder,string woline, 
			string machineId, string dateTime, string itemId, string revision, string routing,string routingLine, string unitQty, string unitLength, string unitWidth, string unitGauge, string unitColor, string foldPitch, string materialQuality,
			string qtyStarted, string qtyCompleted, string qtyFailed, string status, string userId)
		{
			System.Console.Write("Starting ItemInventoryUpdate: "+machineId+ "\n");
			string retStr="-1";

			XmlDocument xmlAerCmd = new XmlDocument();
			XmlDeclaration xmlAerDec = xmlAerCmd.CreateXmlDeclaration("1.0", null, null);

			try
			{            
				XmlElement xmlRoots = xmlAerCmd.CreateElement("InterfaceExecutionRequest");
				xmlRoots.SetAttribute("userid",username);
				xmlRoots.SetAttribute("password",password);
				xmlAerCmd.AppendChild(xmlRoots);

				// machineId becomes stationId and woline becomes workorderLine. The quantity
				// attributes use the underscored schema names qty_Started, qty_Completed and
				// qty_Failed.
				XmlElement xmlRo = xmlAerCmd.CreateElement("WorkflowDetailUpdate");
				xmlRo.SetAttribute("rowId",rowId);
				xmlRo.SetAttribute("workflow",workflow);
				xmlRo.SetAttribute("workorder",workorder);
				xmlRo.SetAttribute("workorderLine",woline);
				xmlRo.SetAttribute("stationId",machineId);
				xmlRo.SetAttribute("dateTime",dateTime);
				xmlRo.SetAttribute("itemId",itemId);
				xmlRo.SetAttribute("revision",revision);
				xmlRo.SetAttribute("routing",routing);
				xmlRo.SetAttribute("routingLine",routingLine);
				xmlRo.SetAttribute("unitQty",unitQty);
				xmlRo.SetAttribute("unitLength",unitLength);
				xmlRo.SetAttribute("unitWidth",unitWidth);
				xmlRo.SetAttribute("unitGauge",unitGauge);
				xmlRo.SetAttribute("unitColor",unitColor);
				xmlRo.SetAttribute("foldPitch",foldPitch);
				xmlRo.SetAttribute("materialQuality",materialQuality);
				xmlRo.SetAttribute("qty_Started",qtyStarted);
				xmlRo.SetAttribute("qty_Completed",qtyCompleted);
				xmlRo.SetAttribute("qty_Failed",qtyFailed);
				xmlRo.SetAttribute("statusCode",status);
				xmlRo.SetAttribute("changedBy",userId);
				xmlRoots.AppendChild(xmlRo);

				retStr = DoCmd(xmlAerCmd.OuterXml);

			}
			catch(Exception ex)
			{
				System.Console.Write("Error:WorkflowDetailUpdate:EventArgs:"+ex.ToString());
				retStr = "Error:WorkflowDetailUpdate:EventArgs:"+ex.ToString();
			}

			System.Console.Write("Ending WorkflowDetailUpdate: Cmd:"+retStr+":");

			return(retStr);
		}

		//        <xsd:complexType name="OptimizeBlankUpdate">
		//<xsd:attribute name="rowId" type="xsd:long" />
		//<xsd:attribute name="dateTime" type="xsd:string" />
		//<xsd:attribute name="unitColor" type="xsd:string" />
		//<xsd:attribute name="unitLength" type="xsd:string" />
		//<xsd:attribute name="unitWidth" type="xsd:string" />
		//<xsd:attribute name="unitGauge" type="xsd:string" />
		//<xsd:attribute name="unitQty" type="xsd:string" />
		//<xsd:attribute name="workflow" type="xsd:string" />
		//<xsd:attribute name="profile" type="xsd:string" />
		//<xsd:attribute name="status" type="xsd:string" />
		//<xsd:attribute name="changedBy" type="xsd:string" />
		//</xsd:complexType>
		public string OptimizeBlankFeedback(string rowId,string dateTime,string unitColor, string unitLength,string unitWidth, string unitGauge, string  unitQty, string workflow, string profile, string status, string userId)
		{
			System.Console.Write("Starting OptimizeCutFeedback: workflow = "+workflow+ "\n");
			string retStr="-1";

			XmlDocument xmlAerCmd = new XmlDocument();
			XmlDeclaration xmlAerDec = xmlAerCmd.CreateXmlDeclaration("1.0", null, null);

			try
			{            
				XmlElement xmlRoots = xmlAerCmd.CreateElement("InterfaceExecutionRequest");
				xmlRoots.SetAttribute("userid",username);
				xmlRoots.SetAttribute("password",password);
				xmlAerCmd.AppendChild(xmlRoots);

				// The element sent is named OptimizeBlankUpdate even though the method is
				// OptimizeBlankFeedback; the server sees only the element name.
				XmlElement xmlRo = xmlAerCmd.CreateElement("OptimizeBlankUpdate");
				xmlRo.SetAttribute("rowId",rowId);
				xmlRo.SetAttribute("dateTime",dateTime);
				xmlRo.SetAttribute("unitColor",unitColor);
				xmlRo.SetAttribute("unitLength",unitLength);
				xmlRo.SetAttribute("unitWidth",unitWidth);
				xmlRo.SetAttribute("unitGauge",unitGauge);
				xmlRo.SetAttribute("unitQty",unitQty);
				xmlRo.SetAttribute("workflow",workflow);
				xmlRo.SetAttribute("profile",profile);
				xmlRo.SetAttribute("status",status);
				xmlRo.SetAttribute("changedBy",userId);
				xmlRoots.AppendChild(xmlRo);

				retStr = DoCmd(xmlAerCmd.OuterXml);

			}
			catch(Exception ex)
			{
				System.Console.Write("Error:OptimizeBlankFeedback:EventArgs:"+ex.ToString());
				retStr = "Error:OptimizeBlankFeedback:EventArgs:"+ex.ToString();
			}

			System.Console.Write("Ending OptimizeBlankFeedback: Cmd:"+retStr+":");

			return(retStr);
		}
		
		//        <xsd:complexType name="GetWorkflows">
		//<xsd:attribute name="activity" type="xsd:string" />
		//<xsd:attribute name="workflow" type="xsd:string" />
		//<xsd:attribute name="stationId" type="xsd:string" />
		//<xsd:attribute name="itemId" type="xsd:string" />
		//<xsd:attribute name="status" type="xsd:string" />
		//</xsd:complexType>
		public string GetWorkflowList( string stationId, string workflow, string workorder, string customer, string itemId, string status, string startDateTime, string endDateTime )
		{
			System.Console.Write("Starting GetWorkflows: "+stationId+ "\n");
			string retStr="-1";

			XmlDocument xmlAerCmd = new XmlDocument();
			XmlDeclaration xmlAerDec = xmlAerCmd.CreateXmlDeclaration("1.0", null, null);

			try
			{            
				XmlElement xmlRoots = xmlAerCmd.CreateElement("InterfaceExecutionRequest");
				xmlRoots.SetAttribute("userid",username);
				xmlRoots.SetAttribute("password",password);
				xmlAerCmd.AppendChild(xmlRoots);

				XmlElement xmlRo = xmlAerCmd.CreateElement("GetWorkflows");
				xmlRo.SetAttribute("workflow",workflow);
				xmlRo.SetAttribute("stationId",stationId);
				xmlRo.SetAttribute("status",status);
				xmlRo.SetAttribute("itemId",itemId);
				xmlRoots.AppendChild(xmlRo);

				// The reply is returned as raw text, so the caller must parse any list the server
				// sends.
				retStr = DoCmd(xmlAerCmd.OuterXml);

			}
			catch(Exception ex)
			{
				System.Console.Write("Error:GetWorkflowList:EventArgs:"+ex.ToString());
				retStr = "Error:GetWorkflowList:EventArgs:"+ex.ToString();
			}

			System.Console.Write("Ending GetWorkflowList: Cmd:"+retStr+":");

			return(retStr);
		}
		
		/// <summary>
		/// Posts cmdStr to ipaddress/servletid and returns the whole response body. If anything
		/// from request creation through reading the response throws, it returns a text beginning
		/// DoCmd:ErrorEventArgs: instead.
		/// </summary>
		public string DoCmd(string cmdStr)
		{
			WebRequest  httpConn=null;
			// In the logged copy every password="..." value is replaced by ****, but the text
			// actually sent still carries the real password. A null cmdStr is logged as is and
			// then fails at GetBytes, landing in the catch.
			System.Console.Write("Starting DoCmd:"+(cmdStr == null ? cmdStr : Regex.Replace(cmdStr, "password=\"[^\"]*\"", "password=\"****\"")));
			string retCmd = "-1";

			try
			{

				Byte[] inArray = new Byte[BUFSIZE];

				// Encoding.ASCII writes one byte per character and turns any non-ASCII character
				// into '?', so ContentLength equals the string length.
				Byte[] outArray = Encoding.ASCII.GetBytes(cmdStr);

				// ipaddress must begin with a URI scheme for WebRequest.Create to accept it. With
				// a non-HTTP scheme, the cast on the next line throws and the failure comes back
				// as an error string.
				httpConn = WebRequest.Create(ipaddress+"/"+servletid);
				((HttpWebRequest)httpConn).UserAgent = ".NET CAMX Framework Client";
				httpConn.Method = "POST";
				httpConn.ContentLength = outArray.Length;
				httpConn.ContentType = "application/x-www-form-urlencoded";

				// This setting is process-wide and affects requests made afterwards. It makes the
				// body go out without waiting for a 100 Continue reply, and it is set on each call
				// before the request stream is opened.
				System.Net.ServicePointManager.Expect100Continue = false;

				Stream giop = httpConn.GetRequestStream();
		
				giop.Write(outArray, 0, outArray.Length);
				// The request stream must be closed before GetResponse so that the full body is
				// sent.
				giop.Close();

				// GetResponse throws WebException for 4xx and 5xx statuses, so those cases land in
				// the catch and the server's error body is not returned.
				WebResponse response = httpConn.GetResponse();
				// Only the status text is logged; the status code itself is not checked.
				Console.WriteLine(((HttpWebResponse)response).StatusDescription);

				giop = response.GetResponseStream();
				
				StreamReader reader = new StreamReader ( giop );
				
				// Read whole response
				retCmd = reader.ReadToEnd();

				Console.WriteLine ( retCmd );
		
				// Closing the response frees the underlying connection for later requests to the
				// same host.
				reader.Close();
				giop.Close();
				response.Close();

			}
			catch(Exception ex)
			{
				System.Console.Write("DoCmd:ErrorEventArgs:"+ex.ToString());
				retCmd = "DoCmd:ErrorEventArgs:"+ex.ToString();
			}
			return(retCmd);
		}
	}
}
