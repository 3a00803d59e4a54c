<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.Customers" Title="Customers" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server">
<form id="basicForm" runat="server">
    <h2>Customers</h2>
    Account <input id="CustomerID" readonly="readonly" value="0" />
    First name <input id="FirstName" /> Middle name <input id="MiddleName" /> Last name <input id="LastName" />
    Phone <input id="CustomerPhone" /> Date of birth <input id="DateOfBirth" placeholder="dd/MM/yyyy" /><br />
    Document <select id="DocumentTypeID"></select> Number <input id="DocumentNumber" /> Issued by <input id="IssuedBy" />
    Issued <input id="IssuedDate" placeholder="dd/MM/yyyy" /> Expires <input id="ExpireDate" placeholder="dd/MM/yyyy" /><br />
    <button type="button" onclick="save('Add')">Add</button>
    <button type="button" onclick="save('Update')">Update</button>
    <button type="button" onclick="save('Delete')">Delete</button>
    <table border="1">
        <thead><tr><th>Account</th><th>Name</th><th>Phone</th><th>Document</th><th>Number</th><th>Issued by</th></tr></thead>
        <tbody id="customers"></tbody>
    </table>
</form>
<script>
    function load() {
        call('Customers.aspx/GetAllCustomers', {}, function (rows) {
            table('customers', rows, ['CustomerID', 'CustomerName', 'CustomerPhone',
                function (c) { var o = $('DocumentTypeID').querySelector('[value="' + c.DocDetails.DocumentTypeID + '"]'); return o ? o.text : ''; },
                function (c) { return c.DocDetails.DocumentNumber; }, function (c) { return c.DocDetails.IssuedBy; }], pick);
        });
    }
    function pick(c) {
        var names = c.CustomerName.split(' ');
        var doc = c.DocDetails;
        $('CustomerID').value = c.CustomerID; $('FirstName').value = names[0]; $('MiddleName').value = names[1]; $('LastName').value = names[2];
        $('CustomerPhone').value = c.CustomerPhone; $('DocumentTypeID').value = doc.DocumentTypeID; $('DocumentNumber').value = doc.DocumentNumber;
        $('IssuedBy').value = doc.IssuedBy; $('IssuedDate').value = day(doc.IssuedDate); $('ExpireDate').value = day(doc.ExpireDate);
    }
    function save(op) {
        var args = values(['DateOfBirth', 'IssuedDate', 'ExpireDate']);
        args.customer = values(['CustomerID', 'FirstName', 'MiddleName', 'LastName', 'CustomerPhone']);
        args.customerDocument = values(['DocumentTypeID', 'DocumentNumber', 'IssuedBy']);
        args.Op = op;
        call('Customers.aspx/CustomerOperations', args, function (answer) { notify(answer, load); });
    }
    fill('DocumentTypeID', 'FillDocumentTypesWithDropdown', 'DocTypeId', 'DocumentTypeName', load);
</script>
</asp:Content>
