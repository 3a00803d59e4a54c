<%@ Page Language="C#" Inherits="MeldeVel.Logout" %>
<!DOCTYPE html>
<html>
<head><title>Logout</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
