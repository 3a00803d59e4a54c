<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.CustomerStatement" Title="Customer statement" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server"><h2>Customer statement</h2></asp:Content>
