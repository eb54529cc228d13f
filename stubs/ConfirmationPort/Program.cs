// Stand-in host for the cloud confirmation service: serves RefusingConfirmationPort with WCF over
// BasicHttpBinding at the address given as the first argument, else the App.config setting.
using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using VALNEVIK.Activation.API.Confirmation;

namespace VALNEVIK.Activation.Stubs.ConfirmationPort
{
	public static class Program
	{
		public static ServiceHost Open(string address)
		{
			var host = new ServiceHost(typeof(RefusingConfirmationPort));
			host.AddServiceEndpoint(typeof(VALNEVIK_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPort), new BasicHttpBinding(), address);
			host.Open();
			return host;
		}

		public static void Main(string[] args)
		{
			var address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["ConfirmationAddress"];
			var host = Open(address);
			Console.WriteLine($"Confirmation stand-in listening on {address}; it refuses every activation. Press Enter to stop.");
			if (Console.ReadLine() == null)
			{
				Thread.Sleep(Timeout.Infinite);
			}
			host.Close();
		}
	}
}
