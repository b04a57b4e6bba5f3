<%@ Page Language="C#" MasterPageFile="~/Site1.Master" AutoEventWireup="true" CodeFile="AddAccount.aspx.cs" Inherits="AddAccount" Title="Accounts" %>
<asp:Content ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <script>
        function alertme_AddAcc_AccountTypeMissing() { alert('Choose the account type.'); }
        function alertme_AddAcc_AccountExist() { alert('This account already exists.'); }
        function alertme_AddAcc_AddAccount() { alert('The account is added.'); }
    </script>
    <asp:UpdatePanel ID="UpdatePanel_AddAcc" runat="server">
        <ContentTemplate>
            Account name: <asp:TextBox ID="TextBox_AddAcc_AccountName" runat="server" />
            Type: <asp:DropDownList ID="DropDownList_AddAcc_Type" runat="server" />
            <asp:Button ID="Button_AddAcc_AccountName" runat="server" Text="Add" OnClick="Button_AddAcc_AccountName_Click" />
            <asp:GridView ID="GridView_AddAcc_AccountList" runat="server" />
        </ContentTemplate>
    </asp:UpdatePanel>
</asp:Content>
