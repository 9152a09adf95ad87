/*
 * Renders HelloWorld into a string and expects a greeting line followed by a line whose remainder
 * parses as a time.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using MyFirstCustomControl;
using Xunit;

public class HelloWorldTests
{
	[Fact]
	public void RenderWritesGreetingAndTime()
	{
		StringWriter text = new StringWriter();
		new HelloWorld().RenderControl(new HtmlTextWriter(text));

		// Empty entries are dropped, so blank lines between the two outputs don't shift the
		// indexes.
		string[] lines = text.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal("Hello World!", lines[0]);
		Assert.StartsWith("The time is now ", lines[1]);
		Assert.True(DateTime.TryParse(lines[1].Substring("The time is now ".Length), out _));
	}
}
