/*
 * Declares a WCF service contract with seven operations: two return identifying text, two list
 * active tickets (one for the manager side, one for the client side), and three activate or
 * deactivate tickets, either by item id or by a user and ticket pair.
 */
using System.Collections.Generic;
using System.ServiceModel;

namespace VelbeZo
{
    [ServiceContract(Namespace = "http://www.dorvavel.eu.VelbeZo")]
    public interface MainServiceMethodsInterface
    {
        [OperationContract]
        string IdentifyService();

        [OperationContract]
        string LicenseOwner();

        [OperationContract]
        List<string> ActiveTicketsListMng();

        [OperationContract]
        int DeActivateTicketId(int itemid);

        [OperationContract]
        List<string> ActiveTicketsListClient();

        [OperationContract]
        string ActivateTicket(string userid, string ticket);

        [OperationContract]
        int DeActivateTicket(string userid, string ticket);
    }
}
