/*
 * Represents an activation loken as an XML-serializable object with a version attribute and a
 * creation-time attribute. FromXml and ToXml round-trip it through XmlSerializer, and FromXml
 * rejects any version other than 1. String properties never return null, so each string element is
 * always written. The creation time is kept in UTC and written with a fixed round-trippable
 * format.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace VALNEVIK.Activation.API
{
	/// <summary>
	/// Implements the product activation loken as an instantiable type.  
	/// </summary>
	[XmlRoot("loken", Namespace = LokenXmlNamespace)]
	public sealed class Loken
	{
		#region Properties

		/// <summary>
		/// The namespace of the Loken XML
		/// </summary>
		public const string LokenXmlNamespace = "http://VALNEVIK.BizTalk.CollabServices.Schemas.HuxleyLoken_V1";

		/// <summary>
		/// The F specifiers drop trailing zero digits, so a creation time on a whole second is
		/// written with no fraction. K writes "Z" for a UTC value.
		/// </summary>
		private const string XmlDateTimeFormatString = "yyyy-MM-ddTHH:mm:ss.FFFFFFFK";

		[XmlElement(ElementName = "response_id")]
		public string ResponseId
		{
			// The lazy empty string in the getter and the null-to-empty conversion in the setter
			// keep this value non-null. XmlSerializer omits null string elements, so without this
			// the element would disappear from the output.
			get => _responseId ?? (_responseId = string.Empty);
			set => _responseId = value ?? string.Empty;
		}

		[XmlElement(ElementName = "cdf_guid")]
		public Guid DataFileGuid { get; set; }

		[XmlElement(ElementName = "cdf_id")]
		public int DataFileId { get; set; }

		[XmlElement(ElementName = "serial_number")]
		public string SerialNumber
		{
			get => _serialNumber ?? (_serialNumber = string.Empty);
			set => _serialNumber = value ?? string.Empty;
		}

		[XmlElement(ElementName = "fingerprint")]
		public string Fingerprint
		{
			get => _fingerprint ?? (_fingerprint = string.Empty);
			set => _fingerprint = value ?? string.Empty;
		}

		[XmlElement(ElementName = "product_code")]
		public int ProductCode { get; set; }

		[XmlElement(ElementName = "compliance_region")]
		public int ComplianceRegion { get; set; }

		[XmlElement(ElementName = "max_concurrent_users")]
		public int MaxConcurrentUsers { get; set; }

		[XmlElement(ElementName = "version_major")]
		public int ProductVersionMajor { get; set; }

		[XmlElement(ElementName = "version_minor")]
		public int ProductVersionMinor { get; set; }

		/// <summary>
		/// Only the date part is serialized, so any time of day is lost on a round trip.
		/// </summary>
		[XmlElement(ElementName = "next_check_date", DataType = "date")]
		public DateTime NextCheckDate { get; set; }

		[XmlElement(ElementName = "check_interval")]
		public int CheckInterval { get; set; }

		[XmlElement(ElementName = "is_inactive")]
		public bool IsInactive { get; set; }

		[XmlElement(ElementName = "is_sample")]
		public bool IsSample { get; set; }

		[XmlElement(ElementName = "is_test_drive")]
		public bool IsTestDrive { get; set; }

		[XmlElement(ElementName = "is_tutorial")]
		public bool IsTutorial { get; set; }

		[XmlElement(ElementName = "company_name")]
		public string CompanyName
		{
			get => _companyName ?? (_companyName = string.Empty);
			set => _companyName = value ?? string.Empty;
		}

		[XmlElement(ElementName = "company_abn")]
		public string CompanyAbn
		{
			get => _companyAbn ?? (_companyAbn = string.Empty);
			set => _companyAbn = value ?? string.Empty;
		}

		[XmlAttribute(AttributeName = "version")]
		public int Version { get; set; }

		[XmlAttribute(AttributeName = "created")]
		public string UtcDateCreatedString
		{
			get => UtcDateCreated.ToString(XmlDateTimeFormatString);
			// ParseExact throws FormatException if the attribute does not match the format.
			set => UtcDateCreated = DateTime.ParseExact(value, XmlDateTimeFormatString, null);
		}

		[XmlIgnore]
		public DateTime UtcDateCreated
		{
			// Both accessors convert to UTC. A parsed value carrying "Z", which ParseExact returns
			// as local time, therefore comes back as the same UTC instant.
			get => _dateCreated.ToUniversalTime();
			set => _dateCreated = value.ToUniversalTime();
		}

		#endregion Properties

		#region Private fields

		private string _responseId;
		private string _serialNumber;
		private string _fingerprint;
		private string _companyName;
		private string _companyAbn;

		private DateTime _dateCreated;

		#endregion Private fields
		
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="Loken"/> class.
		/// </summary>
		public Loken()
		{
			// XmlSerializer calls this constructor before reading the attributes. As a result, XML
			// without a version attribute still deserializes with Version 1, and XML without a
			// created attribute gets the time of deserialization.
			Version = 1;
			UtcDateCreated = DateTime.UtcNow;
		}
		#endregion Construction
		#region Methods

		public static Loken FromXml(string xml)
		{
			var serializer = new XmlSerializer(typeof (Loken));
			using (var reader = new StringReader(xml))
			{
				var loken = (Loken)serializer.Deserialize(reader);
				// Only version 1 is accepted. Any other value throws InvalidOperationException.
				if (loken.Version != 1)
					throw new InvalidOperationException($"Invalid loken version found: {loken.Version}. Expected 1");
				return loken;
			}
		}

		public string ToXml()
		{
			var serializer = new XmlSerializer(typeof (Loken));
			
			using (var writer = new Utf8StringWriter())
			{
				serializer.Serialize(writer, this);
				return writer.ToString();
			}
		}
		#endregion Methods


		/// <summary>
		/// XmlSerializer writes the writer's Encoding into the XML declaration, so this makes the
		/// declaration say utf-8 instead of the utf-16 a plain StringWriter would give.
		/// </summary>
		private class Utf8StringWriter : StringWriter
		{
			/// <summary>
			/// Returns an UTF8 Encoding object. Note that the base class (StringWriter)
			/// returns UTF16 encoding, which is not what we want.
			/// </summary>
			public override System.Text.Encoding Encoding {
				get { return System.Text.Encoding.UTF8; }
			}
		}
	}
}
