<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.Deposits" Title="Deposits" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server">
    <h2>Deposits</h2>
    Deposit ID <input id="DepositID" value="0" /><br />
    Account <select id="CustomerID" class="account"></select><br />
    Balance: <span id="balance"></span><br />
    Currency <select id="CurrencyCode"></select> Amount <input id="Amount" /> Date <input id="DepositDate" placeholder="dd/MM/yyyy" />
    <span id="buttons"></span>
    <script>money('Deposits.aspx/DepositOperations', 'deposit', ['DepositID', 'CustomerID', 'CurrencyCode', 'Amount'], 'DepositDate');</script>
</asp:Content>
