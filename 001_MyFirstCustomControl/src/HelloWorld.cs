/*
 * Control that writes a fixed greeting and the time into the rendered page.
 */
using System;
using System.Web.UI;

namespace MyFirstCustomControl
{
	public class HelloWorld : System.Web.UI.Control
	{
		protected override void Render(HtmlTextWriter output)
		{
			output.WriteLine("Hello World!");
			// Server local time, formatted by the current culture.
			output.WriteLine("The time is now " + DateTime.Now.ToString());
		}
	}
}
