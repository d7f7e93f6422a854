/*
 * Bridges native callers, which pass null-terminated byte strings and raw struct pointers, to the
 * managed CIRM interface object and to XML and mail helpers. Each CIRM wrapper reads its text
 * arguments into strings and builds a fresh interface object for that one call. It then turns the
 * outcome into an int or bool, so nothing is kept between calls on this side. The job-loading
 * wrappers copy results back into caller-owned _FOLDJOB records. WriteGeometry turns a
 * relative-angle bend profile into absolute coordinates and saves it as XML, and ReadGeometry maps
 * saved items back into the same profile array, so the two must stay mirror images. Mail and
 * geometry failures are shown in a message box and returned as false rather than thrown.
 */
using System;
using com.zenlario.cirm;
using System.Xml.Serialization;
using System.Net.Mail;
using CopraCIRMLib;
using System.Windows.Forms;

internal unsafe partial class Module1
{
        /// <summary>
        /// Returns 0 when Init succeeds and 9 when it reports false; CB2DCirmClose and
        /// CB2DCirmJobLoads use the same 0/9 pattern.
        /// </summary>
        internal static int CB2DCirmInit()
        {
            int ret = 0;
            CopraCirmInterface CIRM = new CopraCirmInterface();
            bool init = CIRM.Init();
            if (init == false)
                ret = 9;
            return ret;
        }

        internal static int CB2DCirmClose()
        {
            int ret = 0;
            CopraCirmInterface CIRM = new CopraCirmInterface();
            ret = (CIRM.Close() ? 0 : 9);
            return ret;
        }

        internal static bool CB2DCirmIsOnline()
        {
            CopraCirmInterface CIRM = new CopraCirmInterface();
            return CIRM.IsOnline();
        }

        /// <summary>
        /// verbose is forwarded as given, and the interface's answer is passed through unchanged.
        /// </summary>
        internal static bool CB2DCirmCheckOnlineConnection(bool verbose)
        {
            CopraCirmInterface CIRM = new CopraCirmInterface();
            return CIRM.CheckOnlineConnection(verbose);
        }

        internal static unsafe bool CB2DCirmAuthenticate(sbyte* password)
        {
            string passwordStr = null;
            CopraCirmInterface CIRM = null;
            CIRM = new CopraCirmInterface();
            // The password arrives as a null-terminated byte string and must be readable up to its
            // terminator.
            passwordStr = new string(password);
            return CIRM.Authenticate(passwordStr);
        }

        internal static bool CB2DCirmCredentialsDlg()
        {
            CopraCirmInterface CIRM = new CopraCirmInterface();
            return CIRM.Credentials();
        }

        /// <summary>
        /// *anz is in-out: on entry it holds how many records foldjobs can take, and on success it
        /// is set to the number written. When the service returns more jobs than fit, the method
        /// returns 4, writes no records and leaves *anz untouched; for example, capacity 10 and 12
        /// jobs gives 4.
        /// </summary>
        internal static unsafe int CB2DCirmJobLoadsList(sbyte* startDateTime, sbyte* endDateTime,
                                                      _FOLDJOB* foldjobs, int* anz)
        {
            int ret = 0;
            string startDateTimeStr = null;
            string endDateTimeStr = null;
            string[] jobId = null;
            string[] order = null;
            int[] quantity = null;
            string[] pno = null;
            string[] partName = null;
            double[] lengthYSize = null;
            double[] widthXSize = null;
            double[] thickness = null;
            string[] unit = null;
            startDateTimeStr = new string(startDateTime);
            endDateTimeStr = new string(endDateTime);
            CopraCirmInterface CIRM = new CopraCirmInterface();
            // The out arrays are parallel and indexed by job, and jobCount is taken as their
            // shared length. Here the size arguments come in the order thickness, length, width.
            int jobCount = CIRM.JobLoadsList
                (
                    startDateTimeStr, endDateTimeStr,
                    out jobId, out order, out quantity, out pno, out partName,
                    out thickness, out lengthYSize, out widthXSize, out unit
                );
            if (jobCount > *anz)
            {
                ret = 4;
            }
            else
            {
                for (int j = 0; j < jobCount; j++)
                {
                    // Text fields go through CopyString with 255 passed as the bound, while
                    // numeric fields are assigned directly.
                    CopyString(jobId[j],        foldjobs[j].jobId, 255);
                    CopyString(order[j],        foldjobs[j].order, 255);
                    CopyString(pno[j],          foldjobs[j].pno, 255);
                    CopyString(partName[j],     foldjobs[j].partName, 255);
                    CopyString(unit[j],         foldjobs[j].unit, 255);
                    foldjobs[j].lengthYSize = lengthYSize[j];
                    foldjobs[j].widthXSize = widthXSize[j];
                    foldjobs[j].thickness = thickness[j];
                    foldjobs[j].quantity = quantity[j];
                }
                *anz = jobCount;
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Fills one caller-supplied _FOLDJOB for jobId. Only a load result of -1 counts as
        /// failure: it returns 9 and leaves the record untouched. Every other value gives 0.
        /// </summary>
        internal static unsafe int CB2DCirmJobLoads(sbyte* jobId, _FOLDJOB* foldjob)
        {
            int ret = 0;
            string jobIdStr = null;
            CopraCirmInterface CIRM = null;
            int loadResult = 0;
            double thickness = 0.0;
            double widthXSize = 0.0;
            double lengthYSize = 0.0;
            int quantity = 0;
            string pno = null;
            string eorder = null;
            string partName = null;
            string sunit = null;
            jobIdStr = new string(jobId);
            CIRM = new CopraCirmInterface();
            loadResult = CIRM.JobLoads(jobIdStr, out eorder, out quantity, out pno, out partName, out thickness,
                                 out lengthYSize, out widthXSize,
                                 out sunit);
            if (loadResult == -1)
            {
                ret = 9;
            }
            else
            {
                // The record's jobId comes from the requested id, not from the service's output.
                CopyString(jobIdStr, foldjob->jobId, 255);

                CopyString(pno, foldjob->pno, 255);
                CopyString(eorder, foldjob->order, 255);
                CopyString(partName, foldjob->partName, 255);
                CopyString(sunit, foldjob->unit, 255);
                foldjob->lengthYSize = lengthYSize;
                foldjob->widthXSize = widthXSize;
                foldjob->thickness = thickness;
                foldjob->quantity = quantity;
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Returns the code from ItemWorkStart unchanged; the complete, defect and abort wrappers
        /// below follow the same shape.
        /// </summary>
        internal static unsafe int CB2DCirmItemStart(sbyte* workId, int quantity)
        {
            CopraCirmInterface CIRM = null;
            string workIdStr = null;
            int ret = 0;
            workIdStr = new string(workId);
            CIRM = new CopraCirmInterface();
            ret = CIRM.ItemWorkStart(workIdStr, quantity);
            return ret;
        }

        internal static unsafe int CB2DCirmItemComplete(sbyte* workId, int quantity)
        {
            CopraCirmInterface CIRM = null;
            string workIdStr = null;
            int ret = 0;
            workIdStr = new string(workId);
            CIRM = new CopraCirmInterface();
            ret = CIRM.ItemWorkComplete(workIdStr, quantity);
            return ret;
        }

        internal static unsafe int CB2DCirmItemDefect(sbyte* workId, int quantity, sbyte* defectCode, sbyte* defectId)
        {
            string workIdStr = null;
            string defectCodeStr = null;
            string defectIdStr = null;
            CopraCirmInterface CIRM = null;
            workIdStr = new string(workId);
            // Both defect strings are read before the call, so each pointer must reach a
            // terminator.
            defectCodeStr = new string(defectCode);
            defectIdStr = new string(defectId);
            CIRM = new CopraCirmInterface();
            int ret = 0;
            ret = CIRM.ItemDefect(workIdStr, quantity, defectCodeStr, defectIdStr);
            return ret;
        }

        internal static unsafe int CB2DCirmItemAbort(sbyte* workId, int quantity)
        {
            CopraCirmInterface CIRM = null;
            string workIdStr = null;
            int ret = 0;
            workIdStr = new string(workId);
            CIRM = new CopraCirmInterface();
            ret = CIRM.ItemWorkAbort(workIdStr, quantity);
            return ret;
        }

        internal static unsafe int CB2DCirmEquipmentAlert(sbyte* type, sbyte* alertId, sbyte* alertCode, int active)
        {
            bool isActive = false;
            CopraCirmInterface CIRM = null;
            string typeStr = null;
            string alertIdStr = null;
            string alertCodeStr = null;
            typeStr = new string(type);
            alertIdStr = new string(alertId);
            alertCodeStr = new string(alertCode);
            // The native caller passes a C-style flag, so any nonzero value, such as 1 or -1,
            // means the alert is active.
            if (active != 0)
            {
                isActive = true;
            }
            CIRM = new CopraCirmInterface();
            int ret = CIRM.EquipmentAlert(typeStr, alertIdStr, alertCodeStr, isActive);
            return ret;
        }

        internal static unsafe int CB2DCirmEquipmentChangeState(sbyte* currentState)
        {
            CopraCirmInterface CIRM = null;
            string currentStateStr = null;
            int ret = 0;
            currentStateStr = new string(currentState);
            CIRM = new CopraCirmInterface();
            ret = CIRM.EquipmentChangeState(currentStateStr);
            return ret;
        }

        /// <summary>
        /// Returns the pointer it was given, with no memory allocated or initialised here.
        /// </summary>
        internal static unsafe FileUtil* FileUtilInit(FileUtil* instance)
        {
            return instance;
        }

        /// <summary>
        /// Does no work; nothing is freed here.
        /// </summary>
        internal static unsafe void FileUtilRelease(FileUtil* instance)
        {
        }


        /// <summary>
        /// Sends the file at path as an attachment, with recipient, sender, subject and server
        /// taken from the FileUtil record. On success it shows a box naming the first recipient and
        /// returns true. Every exception, whether from building the attachment or from the SMTP
        /// exchange, is caught and shown, and the method returns false.
        /// </summary>
        internal static unsafe bool SendMail(FileUtil* mailObject, sbyte* path)
        {
            MailMessage mail = null;
            SmtpClient SmtpServer = null;
            try
            {
                string to = new string(mailObject->to);
                string subject = new string(mailObject->subject);
                string from = new string(mailObject->from);
                string server = new string(mailObject->smtpServer);
                mail = new MailMessage();
                SmtpServer = new SmtpClient(server);
                mail.From = new MailAddress(from);
                // MailAddressCollection.Add accepts a comma-separated list, so to may name several
                // recipients, but the success box names only the first.
                mail.To.Add(to);
                mail.Subject = subject;
                mail.Body = "Sent from my COPRA® BendingOffice2D with attachment";
                string mailPath = new string(path);
                Attachment attach = new Attachment(mailPath);
                mail.Attachments.Add(attach);
                // A nonzero useAccount selects port 587 with SSL and the stored account name and
                // password. Otherwise the mail goes out on port 25, unencrypted and without
                // credentials.
                if (mailObject->useAccount != 0)
                {
                    string accountName = new string(mailObject->accountName);
                    string password = new string(mailObject->password);
                    SmtpServer.Port = 587;
                    SmtpServer.Credentials = new System.Net.NetworkCredential(accountName, password);
                    SmtpServer.EnableSsl = true;
                }
                else
                {
                    SmtpServer.Port = 25;
                    SmtpServer.EnableSsl = false;
                }
                SmtpServer.Send(mail);
                string text = mail.To[0].ToString();
                MessageBox.Show("Mail was successfully sent to " + text, "Information", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // The inner exception's message is appended when present, so a wrapped cause under
                // the outer error is shown too.
                if (ex.InnerException == null)
                {
                    MessageBox.Show(ex.Message + "\r\n", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    MessageBox.Show(ex.Message + "\r\n" + ex.InnerException.Message, "Error", MessageBoxButtons.OK,
                                    MessageBoxIcon.Hand);
                }

                // Returning from the catch still runs the finally block, so the mail and the
                // client are disposed on failure as well.
                return false;
            }
            finally
            {
                // Disposing the mail also disposes its attachment, which lets go of the attached file.
                if (mail != null)
                    mail.Dispose();
                if (SmtpServer != null)
                    SmtpServer.Dispose();
            }

            return true;
        }


        /// <summary>
        /// Converts size profile entries into absolute-coordinate Line, Hem and Arc items and
        /// passes them to XMLProfile along with thickness, drawing text and bend count. It returns
        /// false, after showing the error, only when the write throws, because the geometry pass
        /// runs outside the try.
        /// </summary>
        internal static unsafe bool WriteGeometry(FileUtil* geomSave, sbyte* filename, double thickness, _profile* p, int size,
                                     sbyte* Drawing,
                                     int bends)
        {
            int i = 0;
            int Sequence = 0;
            double a = 0.0;
            Arc arcObj = null;
            Line lineObj = null;
            Hem hemObj = null;
            Line line = null;
            double last_x = 0.0;
            double last_y = 0.0;
            // Each arc (elementType 3) expands to two items, an Arc plus the straight leg after
            // it, so the array needs size plus one slot per arc; for example, 4 entries with 1 arc
            // give 5 items.
            Sequence = size;
            for (i = 0; i < size; i++)
            {
                if (p[i].elementType == 3)
                {
                    ++Sequence;
                }
            }

            Item[] items = new Item[Sequence];
            // Sequence is reused as the write index and becomes each item's drawSequence, so draw
            // order equals array order.
            Sequence = 0;
            for (i = 0; i < size; i++)
            {
                if (p[i].elementType == 0 || p[i].elementType == 1)
                {
                    // a accumulates the heading in radians, and each entry's angle is a turn in
                    // degrees from the previous direction. For example, a line of length 100 after
                    // a 90 turn from heading 0 gives an x2 of about 6e-15, which rounding to 3
                    // places makes 0, and a y2 of 100.
                    a += p[i].angle / 180.0 * Math.PI;
                    line = new Line();
                    line.angle = p[i].angle;
                    line.length = p[i].length;
                    // Each start point is the previous rounded end, so consecutive items meet
                    // exactly in the file.
                    line.x1 = Math.Round(last_x, 3);
                    line.y1 = Math.Round(last_y, 3);
                    line.x2 = Math.Round(last_x + p[i].length * Math.Cos(a), 3);
                    line.y2 = Math.Round(last_y + p[i].length * Math.Sin(a), 3);
                    line.drawSequence = Sequence;
                    items.SetValue(line, Sequence++);
                    last_x = line.x2;
                    last_y = line.y2;
                }
                else if (p[i].elementType == 2)
                {
                    a += p[i].angle / 180.0 * Math.PI;
                    hemObj = new Hem();
                    hemObj.angle = p[i].angle;
                    hemObj.length = p[i].length;
                    hemObj.x1 = Math.Round(last_x, 3);
                    hemObj.y1 = Math.Round(last_y, 3);
                    // The hem end point is taken as stored in the profile rather than computed
                    // from length and heading. Its turn is still added to a, so later lines
                    // continue in the new direction.
                    hemObj.x2 = Math.Round(p[i].x2, 3);
                    hemObj.y2 = Math.Round(p[i].y2, 3);
                    last_x = hemObj.x2;
                    last_y = hemObj.y2;
                    hemObj.drawSequence = Sequence;
                    items.SetValue(hemObj, Sequence++);
                }
                else if (p[i].elementType == 3)
                {
                    a += p[i].angle / 180.0 * Math.PI;
                    arcObj = new Arc();
                    arcObj.angle = p[i].angle;
                    arcObj.radius = p[i].radius;
                    arcObj.noOfSegments = p[i].noOfSegments;
                    arcObj.x1 = Math.Round(last_x, 3);
                    arcObj.y1 = Math.Round(last_y, 3);
                    // The arc end point likewise comes from the profile, and the straight leg that
                    // follows starts there.
                    arcObj.x2 = Math.Round(p[i].x2, 3);
                    arcObj.y2 = Math.Round(p[i].y2, 3);
                    last_x = arcObj.x2;
                    last_y = arcObj.y2;
                    arcObj.drawSequence = Sequence;
                    items.SetValue(arcObj, Sequence++);
                    // The leg keeps angle 0 because the arc already carries the turn, and its
                    // length is the entry's length laid along the updated heading.
                    lineObj = new Line();
                    lineObj.angle = 0.0;
                    lineObj.length = p[i].length;
                    lineObj.x1 = Math.Round(last_x, 3);
                    lineObj.y1 = Math.Round(last_y, 3);
                    lineObj.x2 = Math.Round(last_x + p[i].length * Math.Cos(a), 3);
                    lineObj.y2 = Math.Round(last_y + p[i].length * Math.Sin(a), 3);
                    last_x = lineObj.x2;
                    last_y = lineObj.y2;
                    lineObj.drawSequence = Sequence;
                    items.SetValue(lineObj, Sequence++);
                }

                // Removes one full circle when the heading passes 360 degrees either way; for
                // example, 270 plus a 135 turn is 405, which becomes 45. One removal per entry
                // keeps the heading within a circle while single turns stay under 360.
                if (a > Math.PI * 2.0)
                    a -= Math.PI * 2.0;
                else if (a < 0.0 - Math.PI * 2.0)
                    a += Math.PI * 2.0;
            }

            try
            {
                string filenameStr = new string(filename);
                string drawing = new string(Drawing);
                XMLProfile XMLobject = new XMLProfile();
                XMLobject.Write(filenameStr, items, thickness, drawing, bends);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }


        /// <summary>
        /// Loads items from the XML file named by XMLGeom into p and sets *size to the number of
        /// profile entries. It undoes WriteGeometry's split, so an Arc and the Line after it share
        /// one entry. On an exception the error is shown, false is returned and *size keeps the
        /// count reached so far.
        /// </summary>
        internal static unsafe bool ReadGeometry(FileUtil* geomRead, sbyte* XMLGeom, int unit, _profile* p, int* size)
        {
            // *size is cleared first because it also serves as the write index into p.
            Item[] items = null;
            *size = 0;
            string filename = new string(XMLGeom);
            XMLProfile XMLobject = new XMLProfile();

            try
            {
                XMLobject.Read(filename, ref items);
                // afterArc marks that the current slot already holds an arc's type, radius, angle
                // and segments, so the next Line only supplies the length and then closes that
                // slot.
                bool afterArc = false;
                for (int i = 0; i < items.Length; i++)
                {
                    if (items[i].GetType() == typeof(Line))
                    {
                        p[*size].length = ((Line)items[i]).length;
                        if (!afterArc)
                        {
                            // The first counted line gets elementType 0 and later ones get 1, the
                            // two straight-line types WriteGeometry turns into Line items.
                            if (*size == 0)
                            {
                                p[*size].elementType = 0;
                            }
                            else
                            {
                                p[*size].elementType = 1;
                            }

                            p[*size].angle = ((Line)items[i]).angle;
                        }

                        (*size)++;
                        afterArc = false;
                    }
                    else if (items[i].GetType() == typeof(Hem))
                    {
                        afterArc = false;
                        p[*size].elementType = 2;
                        p[*size].length = ((Hem)items[i]).length;
                        p[*size].angle = ((Hem)items[i]).angle;
                        (*size)++;
                    }
                    else if (items[i].GetType() == typeof(Arc))
                    {
                        // An arc fills p[*size] without counting it, and the following Line
                        // completes and counts the slot. An arc with no Line after it stays in p
                        // but lies outside *size.
                        afterArc = true;
                        p[*size].elementType = 3;
                        p[*size].radius = ((Arc)items[i]).radius;
                        p[*size].angle = ((Arc)items[i]).angle;
                        p[*size].noOfSegments = ((Arc)items[i]).noOfSegments;
                    }

                    // Checked after every item: the exception fires when *size reaches 256, by
                    // which time p[255] has been written, so p must hold at least 256 entries.
                    if ((*size) > 255)
                    {
                        throw new Exception("Too many elements from XML(>255)!");
                    }
                }

                // Unit 1 scales each counted entry's radius and length by 25.4, the millimetres in
                // an inch; for example, a length of 2.0 becomes 50.8. Angles and segment counts
                // are left as read.
                if (unit == 1)
                {
                    for (int i = 0; i < *size; i++)
                    {
                        p[i].radius = p[i].radius * 25.4;
                        p[i].length = p[i].length * 25.4;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
        }
}
