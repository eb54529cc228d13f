// Stand-in for the cloud confirmation service, the BizTalk orchestration that decides product
// activations: a licence server that can't be had here. It always refuses: every answer has a
// fresh response id, a non-zero response code, a message naming the serial number, and no loken.
using System;
using VALNEVIK.Activation.API.Confirmation;

namespace VALNEVIK.Activation.Stubs.ConfirmationPort
{
	public class RefusingConfirmationPort : VALNEVIK_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPort
	{
		public const int RefusedResponseCode = 1;

		public confirmationResponse confirmation(confirmationRequest request)
		{
			var serialNumber = request?.ActivationRequest?.SerialNumber;
			return new confirmationResponse(new ActivationResponse
			{
				ResponseId = Guid.NewGuid().ToString(),
				ResponseCode = RefusedResponseCode,
				ResponseMessage = $"Activation of serial number '{serialNumber}' refused: this confirmation service is a stand-in and grants none."
			});
		}
	}
}
