<%@ Page Language="C#" Inherits="MeldeVel.Login" %>
<!DOCTYPE html>
<html>
<head><title>Sign in</title></head>
<body>
    <form id="frmLogin" runat="server">
        <h1>Sign in</h1>
        <% if (Session["errors"] != null) { foreach (string error in (string[])Session["errors"]) { %><p class="error"><%: error %></p><% } Session.Remove("errors"); } %>
        <input id="txtUsername" type="text" runat="server" placeholder="Username" />
        <input id="txtPassword" type="password" runat="server" placeholder="Password" />
        <asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" />
    </form>
</body>
</html>
