<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.DailyPosting" Title="Daily posting" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server"><h2>Daily posting</h2>
    Journal date <input id="JournalDate" placeholder="dd/MM/yyyy" oninput="journal()" /> <span id="journal"></span>
    <button type="button" onclick="call('DailyPosting.aspx/CloseDailyJournal', { dailyPosting: {}, JournalDate: $('JournalDate').value }, function (a) { notify(a, journal); })">Close</button>
    <h3>Balances before closing</h3>
    <div id="balances"></div>
    <script>
        function journal() {
            call('DataLoader.aspx/GetJournalIDAndJournalDate', { JourDate: $('JournalDate').value }, function (j) {
                $('journal').textContent = j.JournalID ? 'Journal ' + j.JournalID + (j.IsClosed ? ' (closed)' : ' (open)') : '';
            });
        }
        $('JournalDate').value = day();
        journal();
        balances();
    </script>
</asp:Content>
