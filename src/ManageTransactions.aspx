<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.ManageTransactions" Title="Manage transactions" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server"><h2>Manage transactions</h2></asp:Content>
