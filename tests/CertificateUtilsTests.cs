/*
 * Tests CertificateUtils: certificate lookup by thumbprint and by subject, enveloped XML signing
 * and checking, and argument checks. Two password-protected pfx files are loaded once from a data
 * folder beside the test binaries. Only the first is ever put into a store or used to sign. The
 * second stays outside every store and serves as the wrong key. Store tests add the certificate
 * only for their own duration, so they need write access to those stores.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Xunit;

namespace VALNEVIK.Activation.API.Tests
{
	public class CertificateUtilsTests
	{
		/// <summary>
		/// The serial number here is also the text the tampering test swaps out.
		/// </summary>
		private const string Xml = "<loken><serial_number>VAL-1234-5678</serial_number></loken>";
		/// <summary>
		/// This must be the subject of test.pfx, or the subject lookup test finds nothing.
		/// </summary>
		private const string TestSubject = "VALNEVIK Activation Test Certificate";

		private static readonly X509Certificate2 Certificate = Load("test.pfx");
		private static readonly X509Certificate2 OtherCertificate = Load("other.pfx");

		private static X509Certificate2 Load(string name)
		{
			return new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name), "valnevik", X509KeyStorageFlags.Exportable);
		}

		/// <summary>
		/// Removal and closing sit in finally, so a failed assertion does not leave the certificate
		/// in the store for later tests or runs.
		/// </summary>
		private static void WithCertificateIn(X509Store store, Action test)
		{
			store.Open(OpenFlags.ReadWrite);
			store.Add(Certificate);
			try
			{
				test();
			}
			finally
			{
				store.Remove(Certificate);
				store.Close();
			}
		}

		[Fact]
		public void GetCertificateByThumbprint_FindsCertificatePutIntoStore()
		{
			WithCertificateIn(new X509Store("My", StoreLocation.CurrentUser), () =>
			{
				Assert.Equal(Certificate.Thumbprint, CertificateUtils.GetCertificateByThumbprint(StoreLocation.CurrentUser, Certificate.Thumbprint)?.Thumbprint);
				// The overload with an explicit store name and flag must find the same certificate
				// as the short call.
				Assert.Equal(Certificate.Thumbprint, CertificateUtils.GetCertificateByThumbprint(StoreLocation.CurrentUser, Certificate.Thumbprint, "My", false)?.Thumbprint);
				// The other certificate is never added, so the lookup must return null rather than
				// some other match.
				Assert.Null(CertificateUtils.GetCertificateByThumbprint(StoreLocation.CurrentUser, OtherCertificate.Thumbprint));
			});
		}

		[Fact]
		public void GetCertificateFromUserStore_FindsValidCertificateInMachineStoreBySubject()
		{
			// The certificate goes into the machine store, not the user store. This passes only if
			// GetCertificateFromUserStore also looks in the machine store.
			WithCertificateIn(new X509Store(StoreLocation.LocalMachine), () =>
			{
				Assert.Equal(Certificate.Thumbprint, CertificateUtils.GetCertificateFromUserStore(TestSubject)?.Thumbprint);
				Assert.Null(CertificateUtils.GetCertificateFromUserStore("VALNEVIK No Such Subject"));
			});
		}

		[Fact]
		public void SignXml_AddsEnvelopedSignatureThatVerifies()
		{
			var signed = CertificateUtils.SignXml(Xml, Certificate);
			Assert.True(CertificateUtils.VerifySignature(signed, Certificate));

			var document = new XmlDocument();
			document.LoadXml(Xml);
			// The XmlDocument overload changes the document in place and appends the signature as
			// the last child of the root.
			CertificateUtils.SignXml(document, Certificate);
			Assert.Equal("Signature", document.DocumentElement.LastChild.LocalName);
			Assert.True(CertificateUtils.VerifySignature(document, Certificate));
		}

		[Fact]
		public void VerifySignature_RefusesChangedContentAndAnotherCertificate()
		{
			var signed = CertificateUtils.SignXml(Xml, Certificate);
			// Changing one serial number must break the digest.
			Assert.False(CertificateUtils.VerifySignature(signed.Replace("VAL-1234-5678", "VAL-9999-9999"), Certificate));
			Assert.False(CertificateUtils.VerifySignature(signed, OtherCertificate));
			// Unsigned XML must give false rather than an exception.
			Assert.False(CertificateUtils.VerifySignature(Xml, Certificate));
		}

		[Fact]
		public void SignAndVerify_CheckTheirArguments()
		{
			Assert.Equal("xml", Assert.Throws<ArgumentNullException>(() => CertificateUtils.SignXml((string)null, Certificate)).ParamName);
			Assert.Equal("certificate", Assert.Throws<ArgumentNullException>(() => CertificateUtils.SignXml(Xml, null)).ParamName);
			// A document with no root element is rejected with ArgumentException, not
			// ArgumentNullException.
			Assert.Equal("xmlDocument", Assert.Throws<ArgumentException>(() => CertificateUtils.SignXml(new XmlDocument(), Certificate)).ParamName);
			Assert.Equal("xml", Assert.Throws<ArgumentNullException>(() => CertificateUtils.VerifySignature((string)null, Certificate)).ParamName);
			Assert.Equal("certificate", Assert.Throws<ArgumentNullException>(() => CertificateUtils.VerifySignature(Xml, null)).ParamName);
		}
	}
}
