using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ServiceModel;

namespace VALNEVIK.Activation.API.Confirmation
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(IsWrapped=false)]
    public class confirmationResponse {
        
        [MessageBodyMemberAttribute(Namespace="http://VALNEVIK.BizTalk.CollabServices.Schemas.ConfirmationResponse", Order=0)]
        public VALNEVIK.Activation.API.Confirmation.ActivationResponse ActivationResponse;
        
        public confirmationResponse() {
        }
        
        public confirmationResponse(VALNEVIK.Activation.API.Confirmation.ActivationResponse ActivationResponse) {
            this.ActivationResponse = ActivationResponse;
        }
    }
}
