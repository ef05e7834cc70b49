/// <remarks/>
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class ServerInterfaceClient : global::System.ServiceModel.ClientBase<MainServiceMethodsInterface>, MainServiceMethodsInterface {
    
    /// <remarks/>
    public ServerInterfaceClient() {
    }
    
    /// <remarks/>
    public ServerInterfaceClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    /// <remarks/>
    public ServerInterfaceClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <remarks/>
    public ServerInterfaceClient(string endpointConfigurationName, global::System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    /// <remarks/>
    public ServerInterfaceClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    /// <remarks/>
    public string IdentifyService() {
        // Each call is forwarded to the service through the channel that ClientBase opens for the
        // configured endpoint and binding, and the result is returned unchanged.
        return base.Channel.IdentifyService();
    }
    
    /// <remarks/>
    public int UpdateWriteState() {
        // This takes no arguments, and the int it returns comes straight from the service, which
        // defines its meaning.
        return base.Channel.UpdateWriteState();
    }
    
    /// <remarks/>
    public int DeActivateTicketId(int itemid) {
        // The item id is passed through unchecked and the service's int result is returned as is;
        // a communication failure surfaces as an exception from the channel call.
        return base.Channel.DeActivateTicketId(itemid);
    }
}
