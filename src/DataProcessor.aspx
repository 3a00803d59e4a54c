<%@ Page Language="C#" MasterPageFile="~/SiteMaster.Master" Inherits="MeldeVel.DataProcessor" Title="Data processor" %>
<asp:Content ContentPlaceHolderID="cphMainContent" runat="server"><h2>Data processor</h2></asp:Content>
