#pragma warning disable 1591

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
[System.ServiceModel.ServiceContractAttribute(Namespace="http://www.dorvavel.eu.VelbeZo", ConfigurationName="MainServiceMethodsInterface")]
public interface MainServiceMethodsInterface {
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.dorvavel.eu.VelbeZo/MainServiceMethodsInterface/IdentifyService", ReplyAction="http://www.dorvavel.eu.VelbeZo/MainServiceMethodsInterface/IdentifyServiceResponse")]
    string IdentifyService();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.dorvavel.eu.VelbeZo/MainServiceMethodsInterface/ActiveTicketsListMng" +
        "", ReplyAction="http://www.dorvavel.eu.VelbeZo/MainServiceMethodsInterface/ActiveTicketsListMngResponse")]
    System.Collections.Generic.List<string> ActiveTicketsListMng();
    
    [System.ServiceModel.OperationContractAttribute(Action="http://www.dorvavel.eu.VelbeZo/MainServiceMethodsInterface/DeActivateTicketId", ReplyAction="http://www.dorvavel.eu.VelbeZo/MainServiceMethodsInterface/DeActivateTicketIdRespo" +
        "nse")]
    int DeActivateTicketId(int itemid);
}

#pragma warning restore 1591
