using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ServiceModel;

namespace VALNEVIK.Activation.API.Confirmation
{
    [DebuggerStepThroughAttribute()]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(IsWrapped=false)]
    public class confirmationRequest {
        
        [MessageBodyMemberAttribute(Namespace="http://VALNEVIK.BizTalk.CollabServices.Schemas.ConfirmationRequest", Order=0)]
        public VALNEVIK.Activation.API.Confirmation.ActivationRequest ActivationRequest;
        
        public confirmationRequest() {
        }
        
        public confirmationRequest(VALNEVIK.Activation.API.Confirmation.ActivationRequest ActivationRequest) {
            this.ActivationRequest = ActivationRequest;
        }
    }
}
