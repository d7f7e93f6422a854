using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

/// <summary>Plays the user of the modal dialogs and message boxes that a call opens.</summary>
static class Dialogs
{
	/// <summary>Runs call while a timer hands each modal form that opens, in turn, to the next answer (a form again once another was answered in between);
	/// gives back the call's result and the captions of the forms answered.</summary>
	public static T Answer<T>(Func<T> call, out List<string> captions, params Action<Form>[] answers)
	{
		Form last = null;
		int answered = 0;
		List<string> seen = new List<string>();
		Timer timer = new Timer { Interval = 100 };
		timer.Tick += (s, e) =>
		{
			Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
			if (form != null && form != last && answered < answers.Length)
			{
				Action<Form> answer = answers[answered++];
				last = form;
				seen.Add(form.Text);
				// Later, so that a message box this answer opens finds the timer ticking again.
				form.BeginInvoke((Action)(() => answer(form)));
			}
		};
		timer.Start();
		try
		{
			return call();
		}
		finally
		{
			timer.Dispose();
			captions = seen;
		}
	}

	public static void Ok(Form form)
	{
		form.AcceptButton.PerformClick();
	}

	public static void Cancel(Form form)
	{
		form.CancelButton.PerformClick();
	}

	public static void Close(Form form)
	{
		form.Close();
	}
}
