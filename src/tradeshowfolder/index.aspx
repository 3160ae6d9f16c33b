<%@ Page Language="C#" Inherits="EvmeTro.tradeshowfolder.index" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/tradeshowfolder/controlfolder/show_right.ascx" TagName="show_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<h2>Upcoming Trade Shows</h2>
<ul class="trade"><asp:Repeater ID="re_trade1" runat="server"><ItemTemplate>
<li><%# Eval("dTsBegintime", "{0:yyyy-MM-dd}") %> <a href="/tradeshowfolder/tradeshow_detail.aspx?ID=<%# Eval("iTsid") %>"><%# Eval("cTstitle") %></a> <%# Eval("cTsplace") %></li>
</ItemTemplate></asp:Repeater></ul>
<h2>By Industry</h2>
<ul class="industry"><asp:Repeater ID="re_industry" runat="server"><ItemTemplate>
<li><a href="/tradeshow/category/<%# Eval("cFormat") %>.html"><%# Eval("cName") %></a></li>
</ItemTemplate></asp:Repeater></ul>
<h2>By Month</h2>
<ul class="month"><%= _locatyear %><%= _nextyear %></ul>
<uc:show_right ID="show_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
