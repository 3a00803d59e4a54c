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
    <div id="customers"></div>
</form>
<script>
    function load() {
        call('Customers.aspx/GetAllCustomers', {}, function (customers) {
            grid('customers', customers.map(function (c) {
                return { Account: c.CustomerID, Name: c.CustomerName, Phone: c.CustomerPhone, Document: c.DocDetails.DocumentNumber, 'Issued by': c.DocDetails.IssuedBy };
            }), function (i) {
                var c = customers[i], doc = c.DocDetails, names = c.CustomerName.split(' ');
                var form = { CustomerID: c.CustomerID, FirstName: names[0], MiddleName: names[1], LastName: names[2], CustomerPhone: c.CustomerPhone,
                    DocumentTypeID: doc.DocumentTypeID, DocumentNumber: doc.DocumentNumber, IssuedBy: doc.IssuedBy, IssuedDate: day(doc.IssuedDate), ExpireDate: day(doc.ExpireDate) };
                for (var id in form) $(id).value = form[id];
            });
        });
    }
    function save(op) {
        var args = values(['DateOfBirth', 'IssuedDate', 'ExpireDate']);
        args.customer = values(['CustomerID', 'FirstName', 'MiddleName', 'LastName', 'CustomerPhone']);
        args.customerDocument = values(['DocumentTypeID', 'DocumentNumber', 'IssuedBy']);
        args.Op = op;
        call('Customers.aspx/CustomerOperations', args, function (answer) { notify(answer, load); });
    }
    fill('DocumentTypeID', 'FillDocumentTypesWithDropdown', 'DocTypeId', 'DocumentTypeName');
    load();
</script>
</asp:Content>
