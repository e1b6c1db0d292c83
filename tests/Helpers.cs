using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using TLB2CHM;

/// <summary>
/// What the tests share: the program's main window, a look at its private parts, and a way past
/// the modal dialogs that a step opens.
/// </summary>
public static class Helpers
{
	public static GlavniProzor Window()
	{
		GlavniProzor gp = new GlavniProzor();
		gp.Show();
		return gp;
	}

	public static GlavniProzor Loaded()
	{
		GlavniProzor gp = Window();
		gp.LoadFromPath(TypeLibraryTests.TestLib);
		return gp;
	}

	public static T Get<T>(object o, string field)
	{
		for (Type t = o.GetType(); ; t = t.BaseType)
		{
			FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f != null)
				return (T)f.GetValue(o);
		}
	}

	public static void Call(object o, string method, params object[] args)
	{
		o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args);
	}

	/// <summary>
	/// Runs the step; each modal dialog it opens is closed with the given result, after
	/// `answer` (if any) has seen it. Returns the texts of the dialogs' controls, one string a dialog.
	/// </summary>
	public static List<string> Modal(Action step, DialogResult result = DialogResult.Cancel, Action<Form> answer = null)
	{
		List<string> seen = new List<string>();
		Timer timer = new Timer();
		timer.Interval = 50;
		timer.Tick += delegate
		{
			foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
				if (f.Modal && f.Visible)
				{
					seen.Add(f.Text + "|" + Texts(f));
					if (answer != null)
						answer(f);
					if (f.Visible)
						f.DialogResult = result;
				}
		};
		timer.Start();
		try
		{
			step();
		}
		finally
		{
			timer.Stop();
		}
		return seen;
	}

	static IEnumerable<Form> Cast(this FormCollection forms)
	{
		foreach (Form f in forms)
			yield return f;
	}

	/// <summary>
	/// The texts of a form's controls; Mono's message box draws its text itself and keeps it in a
	/// string field of its own.
	/// </summary>
	static string Texts(Control c)
	{
		string s = "";
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			if (f.FieldType == typeof(string) && c.GetType().Assembly == typeof(Form).Assembly)
				s += f.GetValue(c) + "|";
		foreach (Control child in c.Controls)
			s += child.Text + "|" + Texts(child);
		return s;
	}
}
