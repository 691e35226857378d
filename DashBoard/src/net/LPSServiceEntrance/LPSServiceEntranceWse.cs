#pragma warning disable 1591

namespace DashBoard.net.LPSServiceEntrance {

    /// <summary>
    /// The registration service's proxy (its URL is the server location's
    /// LiveProjectServiceEntranceURL). The program makes no call on it; registration requests go
    /// through LiveProjectServer, whose stand-in refuses them.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="LPSServiceEntranceSoap", Namespace="http://liveprojectserver.net/")]
    public partial class LPSServiceEntranceWse : Microsoft.Web.Services3.WebServicesClientProtocol {
    }
}

#pragma warning restore 1591
