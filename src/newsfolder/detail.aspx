<%@ Page Language="C#" Inherits="EvmeTro.newsfolder.detail" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<form runat="server">
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<h1><%= title %></h1>
<p><%= date %></p>
<div class="content"><%= content %></div>
<ul class="tags"><%= label %></ul>
<h3>Other News</h3>
<ul class="news"><asp:Repeater ID="SystemNewsList" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/newsfolder/detail.aspx?id=<%# Eval("iSnid") %>"><%# Eval("cStitle") %></a></li>
</ItemTemplate></asp:Repeater></ul>
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</form>
</body>
</html>
