<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.DailyCashFlow" Title="Daily cash flow" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server"><h2>Daily cash flow</h2>
    <span id="btnExportToPDF" runat="server">[Export to PDF]</span> <span id="btnExportToExcel" runat="server">[Export to Excel]</span>
    <div id="balances"></div>
    <script>balances();</script>
</asp:Content>
