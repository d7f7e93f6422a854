/*
 * Builds a fixed-size dialog in code. On OK it copies the address and station ID onto cirmComm and
 * then calls Authenticate with the password. The dialog closes only if none of this throws;
 * otherwise the error is shown and the dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.zenlario.cirm;

namespace CopraCIRMLib
{
	/// <summary>
	/// Asks for the CIRM address, station and password. OK signs in with them through cirmComm and
	/// closes the dialog only when that succeeds; Cancel closes it without signing in.
	/// </summary>
	public class FormCredentials : Form
	{
		/// <summary>
		/// Must be set before OK is pressed; if it is null, the resulting exception is caught in
		/// buttonOK_Click and shown like a sign-in error.
		/// </summary>
		public CIRMComm cirmComm = null;
		public TextBox textBoxCirmAddress;
		public TextBox textBoxStationID;
		public TextBox textBoxPassword;
		private Button buttonOK;
		private Button buttonCancel;

		public FormCredentials()
		{
			textBoxCirmAddress = AddField("CIRM address:", 12);
			textBoxStationID = AddField("Station ID:", 42);
			textBoxPassword = AddField("Password:", 72);
			textBoxPassword.UseSystemPasswordChar = true;

			buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.Location = new Point(186, 108);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel = new Button();
			buttonCancel.Text = "Cancel";
			buttonCancel.Location = new Point(272, 108);
			buttonCancel.DialogResult = DialogResult.Cancel;
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);

			Text = "CIRM Credentials";
			ClientSize = new Size(364, 146);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			AcceptButton = buttonOK;
			CancelButton = buttonCancel;
		}

		/// <summary>
		/// Lays out one row: the label at x 12, 3 px lower than the text box at x 110. Callers
		/// space rows 30 px apart (12, 42, 72).
		/// </summary>
		private TextBox AddField(string label, int top)
		{
			Label labelField = new Label();
			labelField.Text = label;
			labelField.Location = new Point(12, top + 3);
			labelField.AutoSize = true;
			TextBox textBox = new TextBox();
			textBox.Location = new Point(110, top);
			textBox.Width = 242;
			Controls.Add(labelField);
			Controls.Add(textBox);
			return textBox;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			try
			{
				// These are assigned before Authenticate runs, so they stay set on cirmComm even
				// when authentication fails.
				cirmComm.address = textBoxCirmAddress.Text;
				cirmComm.stationId = textBoxStationID.Text;
				cirmComm.Authenticate(textBoxPassword.Text);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error CIRM", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			// Reached only when nothing threw; setting DialogResult closes a dialog shown with
			// ShowDialog.
			DialogResult = DialogResult.OK;
		}
	}
}
