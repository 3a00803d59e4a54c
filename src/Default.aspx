<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.Default" Title="Dashboard" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server">
    <h2>Dashboard</h2>
    <p><%: Session["success"] %></p>
</asp:Content>
