<%@ Page Language="C#" %>
<%@ Register TagPrefix="ig" Namespace="Infragistics.WebUI.Misc" Assembly="Fensarix.WebUI.Misc.v10.3" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <title>WebGroupBox example</title>
</head>
<body>
  <form id="form1" runat="server">
    <ig:WebGroupBox ID="Contact" runat="server" Text="Contact" BackColor="#F0F0F0">
      <asp:Label ID="NameLabel" runat="server" AssociatedControlID="Name" Text="Name" />
      <asp:TextBox ID="Name" runat="server" />
      <asp:Button ID="Send" runat="server" Text="Send" />
    </ig:WebGroupBox>
  </form>
</body>
</html>
