<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.Transfers" Title="Transfers" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server">
    <h2>Transfers</h2>
    Transfer ID <input id="TransferID" value="0" /><br />
    From <select id="FromAccount" class="account"></select> to <select id="ToAccount" class="account"></select><br />
    Balance: <span id="balance"></span><br />
    Currency <select id="CurrencyCode"></select> Amount <input id="Amount" /> Date <input id="TransferDate" placeholder="dd/MM/yyyy" />
    <span id="buttons"></span>
    <script>money('Transfers.aspx/TransferOperations', 'transfer', ['TransferID', 'FromAccount', 'ToAccount', 'CurrencyCode', 'Amount'], 'TransferDate');</script>
</asp:Content>
