<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.Withdrawals" Title="Withdrawals" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server">
    <h2>Withdrawals</h2>
    Withdrawal ID <input id="WithdrawalID" value="0" /><br />
    Account <select id="CustomerID" class="account"></select><br />
    Balance: <span id="balance"></span><br />
    Currency <select id="CurrencyCode"></select> Amount <input id="Amount" /> Date <input id="WithDrawalDate" placeholder="dd/MM/yyyy" />
    <span id="buttons"></span>
    <script>money('Withdrawals.aspx/WithdrawalOperations', 'withdrawal', ['WithdrawalID', 'CustomerID', 'CurrencyCode', 'Amount'], 'WithDrawalDate');</script>
</asp:Content>
