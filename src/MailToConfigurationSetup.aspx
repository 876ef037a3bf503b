<%@ Page Language="C#" AutoEventWireup="false" Inherits="Welririx.Billing.MailToConfigurationSetup" %>
<%@ Register TagPrefix="w" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx" %>
<html>
<body>
<form runat="server">
	<w:Label id="lblMailToConfig" runat="server" Text="Mail To Configuration" />
	<w:GroupArea id="grpOrderSelection" runat="server">
		Title <w:EditBox id="ebTitle" runat="server" />
		First name <w:EditBox id="ebFirstName" runat="server" />
		Middle name <w:EditBox id="ebMiddleName" runat="server" />
		Last name <w:EditBox id="ebLastName" runat="server" />
	</w:GroupArea>
	<w:NavigationBar id="NavBar" runat="server">
		<w:Button id="btnSave" runat="server" Text="Save" />
		<w:Button id="btnSpacer" runat="server" Text=" " />
		<w:Button id="btnCancel" runat="server" Text="Cancel" />
	</w:NavigationBar>
</form>
</body>
</html>
