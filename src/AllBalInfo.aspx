<%@ Page Language="C#" MasterPageFile="~/Site1.Master" Title="Balances" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <p><a href="AddAccount.aspx">Accounts</a></p>
</asp:Content>
