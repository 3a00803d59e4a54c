<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.DailyBalanceReport" Title="Daily balances" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server"><h2>Daily balances</h2>
    <span id="btnExportToPDF" runat="server">[Export to PDF]</span> <span id="btnExportToExcel" runat="server">[Export to Excel]</span>
    <div id="balances"></div>
    <script>balances('DataLoader.aspx/GetAllAccountsWithBalance');</script>
</asp:Content>
