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

		public T Get<T>(string name)
		{
			return (T)typeof(GANGPRO_PB_GUI).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
		}

		public void Click(string button)
		{
			Get<Button>(button).PerformClick();
		}

		public string Report { get { return Get<TextBox>("REPORT").Text; } }
		public string Status { get { return Get<TextBox>("RESPONSE_STATUS").Text; } }

		public void Dispose()
		{
			Form.Dispose();
		}
	}
}
