/*
 * Checks that a Loken keeps every field through ToXml and FromXml, including a UTC timestamp to
 * the tick. It also checks that FromXml rejects any version other than 1, with one exact message.
 */
using System;
using Xunit;

namespace VALNEVIK.Activation.API.Tests
{
	public class LokenTests
	{
		[Fact]
		public void ToXmlThenFromXml_KeepsEveryField()
		{
			// Every field gets a non-default value, and all four flags are true. A field that is
			// lost in writing or reading then shows up as a mismatch or as false.
			var loken = new Loken
			{
				ResponseId = "5f0c7d2e-response",
				DataFileGuid = Guid.NewGuid(),
				DataFileId = 42,
				SerialNumber = "VAL-1234-5678",
				Fingerprint = "A1B2C3",
				ProductCode = 7,
				ComplianceRegion = 3,
				MaxConcurrentUsers = 5,
				ProductVersionMajor = 2026,
				ProductVersionMinor = 4,
				NextCheckDate = new DateTime(2027, 1, 15),
				CheckInterval = 30,
				IsInactive = true,
				IsSample = true,
				IsTestDrive = true,
				IsTutorial = true,
				CompanyName = "Example Pty Ltd",
				CompanyAbn = "12 345 678 901",
				UtcDateCreated = new DateTime(2026, 12, 13, 10, 20, 30, DateTimeKind.Utc).AddTicks(1234567)
			};

			var read = Loken.FromXml(loken.ToXml());

			Assert.Equal(loken.ResponseId, read.ResponseId);
			Assert.Equal(loken.DataFileGuid, read.DataFileGuid);
			Assert.Equal(loken.DataFileId, read.DataFileId);
			Assert.Equal(loken.SerialNumber, read.SerialNumber);
			Assert.Equal(loken.Fingerprint, read.Fingerprint);
			Assert.Equal(loken.ProductCode, read.ProductCode);
			Assert.Equal(loken.ComplianceRegion, read.ComplianceRegion);
			Assert.Equal(loken.MaxConcurrentUsers, read.MaxConcurrentUsers);
			Assert.Equal(loken.ProductVersionMajor, read.ProductVersionMajor);
			Assert.Equal(loken.ProductVersionMinor, read.ProductVersionMinor);
			Assert.Equal(loken.NextCheckDate, read.NextCheckDate);
			Assert.Equal(loken.CheckInterval, read.CheckInterval);
			Assert.True(read.IsInactive && read.IsSample && read.IsTestDrive && read.IsTutorial);
			Assert.Equal(loken.CompanyName, read.CompanyName);
			Assert.Equal(loken.CompanyAbn, read.CompanyAbn);
			// Version is never set above, yet it must read back as 1.
			Assert.Equal(1, read.Version);
			Assert.Equal(loken.UtcDateCreated, read.UtcDateCreated);
			// Equal DateTime values can differ in Kind, so the kind is checked separately.
			Assert.Equal(DateTimeKind.Utc, read.UtcDateCreated.Kind);
		}

		[Fact]
		public void FromXml_RefusesVersionOtherThanOne()
		{
			// Only Version is set. The remaining fields keep their defaults, so the version check
			// alone must cause the failure.
			var xml = new Loken { Version = 2 }.ToXml();

			var exception = Assert.Throws<InvalidOperationException>(() => Loken.FromXml(xml));
			// The message is compared word for word, so any change to its text breaks this test.
			Assert.Equal("Invalid loken version found: 2. Expected 1", exception.Message);
		}
	}
}
