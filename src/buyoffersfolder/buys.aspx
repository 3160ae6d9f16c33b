<%@ Page Language="C#" Inherits="EvmeTro.buyoffersfolder.buys" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head_products.ascx" TagName="ct_head_products" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_down_search.ascx" TagName="ct_down_search" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head_products ID="ct_head_products1" runat="server" />
<h1>Buy Leads</h1>
<form method="get" action="<%= EvmeTro.AppConfig.HttpWebSite %>/searchbuyleads.html">Search buy leads: <input name="key" /> <input type="submit" value="Search" /></form>
<%= GetTopPage() %>
<ul class="buy"><asp:Repeater ID="re_prod" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/buyoffersfolder/bbsdetail.aspx?pid=<%# Eval("iBiid") %>"><%# Eval("cBitopic") %></a> <%# Eval("cName") %> <%# GetDate(Eval("dBiupdate").ToString()) %>
<p><%# Eval("cBiintro") %></p></li>
</ItemTemplate></asp:Repeater></ul>
<%= GetCurrentPage() %>
<p><%= OtherCurrentPage() %></p>
<uc:ct_down_search ID="ct_down_search1" runat="server" />
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
