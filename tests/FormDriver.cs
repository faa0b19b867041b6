using System;
using System.Reflection;
using System.Windows.Forms;
using GANGPROX;

namespace GANGPROX.Tests
{
	/// <summary>
	/// The main form as Main creates it, shown, with its private controls reached by name.
	/// </summary>
	public class FormDriver : IDisposable
	{
		public readonly GANGPRO_PB_GUI Form = new GANGPRO_PB_GUI();

		public FormDriver()
		{
			Form.Show();
		}

		/// <summary>
		/// After "Open One Instance and FPA" and "1. Initialization": unit 1 with the first device.
		/// </summary>
		public static FormDriver Initialized()
		{
			var d = new FormDriver();
			d.Click("SINGLE_FPA_ASSIGNMENT");
			d.Click("INITIALIZATION");
			return d;
		}

		public static string TempFile(string name, string text)
		{
			string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
			System.IO.File.WriteAllText(path, text);
			return path;
		}

		/// <summary>
		/// A file that cannot be opened: a link to nowhere, which the file dialog accepts.
		/// </summary>
		public static string Unopenable(string name)
		{
			string link = System.IO.Path.Combine(System.IO.Path.GetTempPath(), name);
			System.IO.File.Delete(link);
			System.Diagnostics.Process.Start("ln", "-s /nonexistent/" + name + " " + link).WaitForExit();
			return link;
		}

		public T Get<T>(string name)
		{
			return (T)typeof(GANGPRO_PB_GUI).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
		}

		public void Click(string button)
		{
			Get<Button>(button).PerformClick();
		}

		/// <summary>
		/// Clicks the button; when the file dialog it opens is up, types the path into it and clicks
		/// Open, or clicks Cancel for a null path.
		/// </summary>
		public void ClickAndChoose(string button, string path)
		{
			var timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				foreach (Form f in Application.OpenForms)
				{
					if (f.GetType().Name != "DialogForm") continue;
					foreach (Control c in All(f))
						if (c is ComboBox && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown && path != null)
							c.Text = path;
					foreach (Control c in All(f))
						if (c is Button && c.Text == (path == null ? "Cancel" : "Open"))
						{
							timer.Stop();
							((Button)c).PerformClick();
							return;
						}
				}
			};
			timer.Start();
			Click(button);
			timer.Stop();
		}

		/// <summary>
		/// Picks an entry of a combo as a user does, raising SelectionChangeCommitted.
		/// </summary>
		public void Pick(string combo, string item)
		{
			var c = Get<ComboBox>(combo);
			c.SelectedIndex = c.Items.IndexOf(item);
			typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
		}

		public string[] Items(string combo)
		{
			var c = Get<ComboBox>(combo);
			var items = new string[c.Items.Count];
			c.Items.CopyTo(items, 0);
			return items;
		}

		static System.Collections.Generic.IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control d in All(c)) yield return d;
			}
		}

		public string Report { get { return Get<TextBox>("REPORT").Text; } }
		public string Status { get { return Get<TextBox>("RESPONSE_STATUS").Text; } }

		public void Dispose()
		{
			Form.Dispose();
		}
	}
}
