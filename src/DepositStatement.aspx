<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.DepositStatement" Title="Deposit statement" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server"><h2>Deposit statement</h2>
<form runat="server">
    Account <select id="AccountNo"></select> From <input id="txtStartDate" name="txtStartDate" /> to <input id="txtEndDate" name="txtEndDate" />
    <button type="button" id="show">Show</button>
    <span id="btnExportToPDF" runat="server">[Export to PDF]</span> <span id="btnExportToExcel" runat="server">[Export to Excel]</span>
    <input type="hidden" id="hdnDateParams" name="hdnDateParams" /><input type="hidden" id="hdnReportFooter" name="hdnReportFooter" />
    <div id="rows"></div>
</form>
<script>statement('DepositStatement.aspx/GetDepositStatementReportData');</script>
</asp:Content>
