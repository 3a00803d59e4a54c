<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.KnockoutTest" Title="Knockout test" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server"><h2>Knockout test</h2></asp:Content>
