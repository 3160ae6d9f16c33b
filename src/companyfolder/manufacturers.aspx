<%@ Page Language="C#" Inherits="EvmeTro.companyfolder.manufacturers" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<ul class="manufacturers"><asp:Repeater ID="Manufacturers" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/companies/u<%# Eval("iUid") %>"><%# Eval("cName") %></a> <%# FormatMainProduct(Eval("cMainSell").ToString()) %></li>
</ItemTemplate></asp:Repeater></ul>
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
