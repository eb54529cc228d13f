using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ServiceModel;

namespace VALNEVIK.Activation.API.Confirmation
{
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="http://www.valnevik.com/")]
    public interface VALNEVIK_BizTalk_CollabServices_Orchestrations_Activate_CloudConfirmationRequestPort {
        
        [OperationContractAttribute(Action="confirmation", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        VALNEVIK.Activation.API.Confirmation.confirmationResponse confirmation(VALNEVIK.Activation.API.Confirmation.confirmationRequest request);
    }
}
