<%@ Application Language="C#" %>
<%@ Import Namespace="System.Security.Principal" %>
<%@ Import Namespace="System.Text" %>
<script runat="server">
    // Sign-in stand-in for SharePoint's Windows sign-in: the member is the user name sent with HTTP Basic
    // authentication (e.g. CONTOSO\ann). Any name is accepted and no password is checked.
    void Application_AuthenticateRequest(object sender, EventArgs e)
    {
        string header = Request.Headers["Authorization"];
        if (header == null || !header.StartsWith("Basic "))
        {
            Response.StatusCode = 401;
            Response.AddHeader("WWW-Authenticate", "Basic realm=\"Healthcare\"");
            CompleteRequest();
            return;
        }
        string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6)));
        string name = credentials.Split(':')[0];
        Context.User = new GenericPrincipal(new GenericIdentity(name, "Basic"), new string[0]);
    }
</script>
