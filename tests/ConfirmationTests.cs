/*
 * Runs one real WCF call over HTTP on the loopback address against the host that Program.Open
 * starts. The test checks that the refusing service's answer arrives intact: a non-zero code, an
 * id, the serial number in the message and no loken.
 */
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using VALNEVIK.Activation.API.Confirmation;
using VALNEVIK.Activation.Stubs.ConfirmationPort;
using Xunit;

namespace VALNEVIK.Activation.API.Tests
{
	public class ConfirmationTests
	{
		[Fact]
		public void Confirmation_ComesBackRefusedOverTheWire()
		{
			// Port 0 lets the system choose a free port. The listener is stopped at once, so the
			// WCF host can bind that port.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			var port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			var address = $"http://127.0.0.1:{port}/ConfirmationPort";

			var host = Program.Open(address);
			try
			{
				// The binding is built in code, so the test needs no endpoint configuration file.
				var factory = new ChannelFactory<VALNEVIK_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPort>(new BasicHttpBinding(), address);
				var request = new ActivationRequest { SerialNumber = "VAL-1234-5678", CompanyName = "Example Pty Ltd" };
				var response = factory.CreateChannel().confirmation(new confirmationRequest(request)).ActivationResponse;
				factory.Close();

				Assert.NotEqual(0, response.ResponseCode);
				Assert.False(string.IsNullOrEmpty(response.ResponseId));
				Assert.Contains("VAL-1234-5678", response.ResponseMessage);
				Assert.Null(response.Loken);
			}
			finally
			{
				// Closing in finally frees the port even when an assertion fails.
				host.Close();
			}
		}
	}
}
