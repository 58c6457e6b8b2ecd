<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="UniversalTester._Default" %>

<!DOCTYPE html>
<html>
<head runat="server">
    <title>UniversalTester</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
