/*
 * Hosts ASP.NET for this folder with Mono's own System.Web and writes the page that one request
 * for Default.aspx renders to standard output.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

namespace HelloWorldExample
{
	public class Host : MarshalByRefObject
	{
		public void Process(string page)
		{
			HttpRuntime.ProcessRequest(new SimpleWorkerRequest(page, "", Console.Out));
		}

		static void Main()
		{
			Host host = (Host) ApplicationHost.CreateApplicationHost(typeof(Host), "/", Directory.GetCurrentDirectory());
			host.Process("Default.aspx");
		}
	}
}
