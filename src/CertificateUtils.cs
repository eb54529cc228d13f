/*
 * Finds X.509 certificates in Windows certificate stores and signs and verifies whole XML
 * documents with enveloped XML digital signatures. Signing computes a signature over the entire
 * document and appends the resulting Signature element to the root element. Verification then
 * finds those Signature elements again and checks each one against a given certificate's public
 * key. The string overloads parse the text and hand off to the XmlDocument overloads.
 */
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace VALNEVIK.Activation.API
{
	public static class CertificateUtils
	{
		/// <summary>
		/// Searches the named store, opened read-only, by thumbprint and returns the first match or
		/// null; when validOnly is true, Find returns only certificates that pass validation. The
		/// finally block closes the store on both the return and the exception paths.
		/// </summary>
		public static X509Certificate2 GetCertificateByThumbprint(StoreLocation storeLocation, string thumbprint, string storename, bool validOnly)
		{
			var store = new X509Store(storename, storeLocation);
			try
			{
				store.Open(OpenFlags.ReadOnly);
				return store.Certificates
					.Find(X509FindType.FindByThumbprint, thumbprint, validOnly)
					.Cast<X509Certificate2>().FirstOrDefault();
			}
			finally
			{
				store.Close();
			}
		}

		/// <summary>
		/// Searches the local machine's default store, "My". It first keeps only certificates valid
		/// at the current UTC time, then narrows those by findType and value, and returns the first
		/// match or null.
		/// </summary>
		public static X509Certificate2 GetCertificateFromUserStore(string value, X509FindType findType = X509FindType.FindBySubjectName)
		{
			var store = new X509Store(StoreLocation.LocalMachine);
			try
			{
				store.Open(OpenFlags.ReadOnly);
				var certificates = store.Certificates.Find(X509FindType.FindByTimeValid, System.DateTime.UtcNow, false).Find(findType, value, false);
				return certificates.Count == 0 ? null : certificates[0];
			}
			finally
			{
				store.Close();
			}
		}

		/// <summary>
		/// Uses the personal "My" store and does not filter out certificates that fail validation.
		/// </summary>
		public static X509Certificate2 GetCertificateByThumbprint(StoreLocation storeLocation, string thumbprint)
		{
			return GetCertificateByThumbprint(storeLocation, thumbprint, "My", false); 
		}

		/// <summary>
		/// Signs the document in place through the XmlDocument overload, so the returned text is
		/// the original XML with a Signature element added under the root.
		/// </summary>
		public static string SignXml(string xml, X509Certificate2 certificate)
		{
			if (xml == null)
			{
				throw new System.ArgumentNullException("xml");
			}

			var doc = new XmlDocument();
			doc.LoadXml(xml);
			SignXml(doc, certificate);
			return doc.OuterXml;
		}

		public static void SignXml(XmlDocument xmlDocument, X509Certificate2 certificate)
		{
			if (xmlDocument == null)
			{
				throw new System.ArgumentNullException("xmlDocument");
			}

			if (certificate == null)
			{
				throw new System.ArgumentNullException("certificate");
			}

			if (xmlDocument.DocumentElement == null)
			{
				throw new System.ArgumentException("The xml cannot be signed without a document element.", "xmlDocument");
			}

			// The certificate's private key must be available, since it becomes the RSA-SHA1
			// signing key.
			var signedXml = new SignedXml(xmlDocument)
			{
				SigningKey = certificate.PrivateKey,
				SignedInfo = {SignatureMethod = "http://www.w3.org/2000/09/xmldsig#rsa-sha1"}
			};

			// An empty Uri makes the reference cover the whole document. The enveloped transform
			// leaves the Signature element out of the digest, so appending it afterwards does not
			// change the signed content.
			var reference = new Reference {Uri = ""};
			var transform = new XmlDsigEnvelopedSignatureTransform();
			reference.AddTransform(transform);
			signedXml.AddReference(reference);
	
			// Must run after AddReference, because the digest is computed over the references
			// registered at that point.
			signedXml.ComputeSignature();

			var xmlDigitalSignature = signedXml.GetXml();
			// The signature element is created outside this document, so it has to be imported
			// before it can be appended.
			XmlNode node = xmlDocument.ImportNode(xmlDigitalSignature, true);
			if (xmlDocument.DocumentElement != null)
			{
				xmlDocument.DocumentElement.AppendChild(node);
			}
		}

		public static bool VerifySignature(string xml, X509Certificate2 certificate)
		{
			if (xml == null)
			{
				throw new System.ArgumentNullException("xml");
			}

			var doc = new XmlDocument();
			doc.LoadXml(xml);
			return VerifySignature(doc, certificate);
		}

		public static bool VerifySignature(XmlDocument xmlDocument, X509Certificate2 certificate)
		{
			if (certificate == null)
			{
				throw new System.ArgumentNullException("certificate");
			}

			if (xmlDocument.DocumentElement == null)
			{
				throw new System.ArgumentException("The xml cannot be verified without a document element.", "xmlDocument");
			}

			var signedXml = new SignedXml(xmlDocument);

			// Matches elements named exactly "Signature" at any depth and returns true for the
			// first one that checks out. Returns false when none is found or none verifies.
			// Passing true checks only the signature value, not the certificate's validity.
			foreach (XmlElement element in xmlDocument.GetElementsByTagName("Signature"))
			{
				signedXml.LoadXml(element);
				if (signedXml.CheckSignature(certificate, true))
				{
					return true;
				}
			}

			return false;
		}

		private static XmlDsigXPathTransform CreateXPathTransform(string xPathString, params XmlQualifiedName[] xpathExpressionNamespaces)
		{
			var tempDoc = new XmlDocument();
			XmlElement xPath = tempDoc.CreateElement("XPath");
			foreach (XmlQualifiedName qualifiedName in xpathExpressionNamespaces)
			{
				if (qualifiedName.IsEmpty)
					continue;
				XmlAttribute xmlNamespaceDeclaration = tempDoc.CreateAttribute("xmlns:" + qualifiedName.Name);
				xmlNamespaceDeclaration.Value = qualifiedName.Namespace;
				xPath.Attributes.Append(xmlNamespaceDeclaration);
			}

			xPath.InnerText = xPathString;

			XmlNodeList xPathCheck = xPath.SelectNodes(".");
			if (xPathCheck == null)
			{
				throw new System.Exception("Xpath evaluation failed");
			}
			var xPathTransform = new XmlDsigXPathTransform();
			xPathTransform.LoadInnerXml(xPathCheck);
			return xPathTransform;
		}
	}
}
