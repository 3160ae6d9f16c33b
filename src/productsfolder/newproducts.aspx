<%@ Page Language="C#" Inherits="EvmeTro.productsfolder.newproducts" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head_products.ascx" TagName="ct_head_products" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head_products ID="ct_head_products1" runat="server" />
<h1>New Products</h1>
<ul class="newpro"><asp:Repeater ID="newpro" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/products/u<%# Eval("iUid") %>p<%# Eval("iPid") %>/<%# GetFormatURL(Eval("cProductName").ToString()) %>.html"><%# Eval("cProductName") %></a>
<a href="<%= EvmeTro.AppConfig.HttpWebSite %>/companies/u<%# Eval("iUid") %>"><%# Eval("cName") %></a> <%# GetFormatTags(Eval("cKeywords").ToString()) %></li>
</ItemTemplate></asp:Repeater></ul>
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
