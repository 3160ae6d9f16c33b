<%@ Page Language="C#" Inherits="EvmeTro.indexfolder.products.province_index" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_nav_left.ascx" TagName="ct_nav_left" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>Products in <%= HttpUtility.HtmlEncode(ikey) %> - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<uc:ct_nav_left ID="ct_nav_left1" runat="server" />
<h1><%= HttpUtility.HtmlEncode(ikey) %></h1>
<ul><asp:Repeater ID="Province_Index" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/products/u<%# Eval("iUid") %>p<%# Eval("iPid") %>/<%# pf.FormatUrl(Eval("cProductName").ToString()) %>.html"><%# Eval("cProductName") %></a> | <%# Eval("cName") %> | <%# FormatRank(Eval("iElevel").ToString()) %> | <%# Eval("dUpdateTime", "{0:d}") %></li>
</ItemTemplate></asp:Repeater></ul>
<%= GetCurrentPage() %><%= OtherCurrentPage() %>
<uc:ct_root ID="ct_root1" runat="server" />
</body></html>
