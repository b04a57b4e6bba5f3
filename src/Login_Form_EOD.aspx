<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Login_Form_EOD.aspx.cs" Inherits="Login_Form_EOD" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Log in</title>
    <script>function alertme_LoginForm_WrongUserIDPassword() { alert('Wrong user name or password.'); }</script>
</head>
<body>
    <form id="form1" runat="server">
        User name: <asp:TextBox ID="TextBox_LoginForm_UserName" runat="server" />
        Password: <asp:TextBox ID="TextBox_LoginForm_Password" runat="server" TextMode="Password" />
        <asp:Button ID="Button1" runat="server" Text="Log in" OnClick="Button1_Click" />
    </form>
</body>
</html>
