/*
 * Takes a certificate thumbprint, serial number and company name from the command line, finds the
 * certificate in the local machine store, and sends an activation request to the confirmation
 * service. It prints the service's answer. It then builds a loken from the same two values, signs
 * its XML with the certificate, verifies that signature and parses the signed XML again. Exit code
 * 2 means wrong arguments, 1 means no certificate was found, and 0 means the run completed.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using VALNEVIK.Activation.API;
using VALNEVIK.Activation.API.Confirmation;

namespace VALNEVIK.Activation.Example
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length != 3)
			{
				Console.Error.WriteLine("usage: Example.exe THUMBPRINT SERIAL_NUMBER COMPANY_NAME");
				return 2;
			}

			string thumbprint = args[0], serialNumber = args[1], companyName = args[2];
			var certificate = CertificateUtils.GetCertificateByThumbprint(StoreLocation.LocalMachine, thumbprint);
			if (certificate == null)
			{
				Console.Error.WriteLine($"No certificate with thumbprint {thumbprint} in the machine store My.");
				return 1;
			}

			// The name picks an endpoint configuration from the application's config file, so the
			// address and binding live there.
			var factory = new ChannelFactory<VALNEVIK_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPort>("ConfirmationPort");
			var request = new ActivationRequest { SerialNumber = serialNumber, CompanyName = companyName };
			// The answer is only printed, so a refusal still lets the signing steps below run.
			var response = factory.CreateChannel().confirmation(new confirmationRequest(request)).ActivationResponse;
			factory.Close();
			Console.WriteLine($"Confirmation {response.ResponseId}: code {response.ResponseCode}, {response.ResponseMessage}");

			var loken = new Loken { SerialNumber = serialNumber, CompanyName = companyName };
			// The signing key comes from the certificate found in the machine store.
			var signedXml = CertificateUtils.SignXml(loken.ToXml(), certificate);
			var verified = CertificateUtils.VerifySignature(signedXml, certificate);
			// This parses the signed text, not the plain output of ToXml, so the signature element
			// is part of the input.
			var read = Loken.FromXml(signedXml);
			Console.WriteLine(signedXml);
			Console.WriteLine($"Signature verified: {verified}; loken read back: serial number {read.SerialNumber}, company {read.CompanyName}, created {read.UtcDateCreatedString}");
			return 0;
		}
	}
}
