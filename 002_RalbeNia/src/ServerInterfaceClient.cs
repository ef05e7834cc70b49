#nullable disable
using System.Collections.Generic;
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class ServerInterfaceClient : System.ServiceModel.ClientBase<MainServiceMethodsInterface>, MainServiceMethodsInterface {
    public ServerInterfaceClient() {
    }
    public ServerInterfaceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    public ServerInterfaceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    public ServerInterfaceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    public ServerInterfaceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public string IdentifyService() {
        return base.Channel.IdentifyService();
    }
    public List<string> ActiveTicketsListMng() {
        return base.Channel.ActiveTicketsListMng();
    }
    
    public int DeActivateTicketId(int itemid) {
        return base.Channel.DeActivateTicketId(itemid);
    }
}
