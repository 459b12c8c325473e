<%@ Page Language="C#" %>
<%-- Stand-in for the SharePoint page that hosts the four web parts. --%>
<%@ Register Assembly="SPDevtools" Namespace="ActivityLogging" TagPrefix="webparts" %>
<%@ Register Assembly="SPDevtools" Namespace="HealthPrescription" TagPrefix="webparts" %>
<%@ Register Assembly="SPDevtools" Namespace="Vital" TagPrefix="webparts" %>
<%@ Register Assembly="SPDevtools" Namespace="SummaryReport" TagPrefix="webparts" %>
<!DOCTYPE html>
<html>
<head><title>Healthcare</title></head>
<body>
<form runat="server">
    <h2>Log an activity</h2>
    <webparts:ActivityLogging runat="server" />
    <h2>Prescriptions</h2>
    <webparts:HealthPrescription runat="server" />
    <h2>Vitals</h2>
    <webparts:Vital runat="server" />
    <h2>Summary</h2>
    <webparts:SummaryReport runat="server" />
</form>
</body>
</html>
