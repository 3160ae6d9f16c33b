<%@ Page Language="C#" Inherits="EvmeTro.tradeshowfolder.category" %>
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
<h2><%= count %> Trade Shows</h2>
<div id="div_trade" runat="server" style="display:none">
<ul class="trade"><asp:Repeater ID="re_trade" runat="server"><ItemTemplate>
<li><a href="/tradeshowfolder/tradeshow_detail.aspx?ID=<%# Eval("iTsid") %>"><%# Eval("cTstitle") %></a> <%# Eval("cTstime") %> <%# Eval("cTsplace") %></li>
</ItemTemplate></asp:Repeater></ul>
</div>
<%= GetCurrentPage() %>
<div id="div_other" runat="server" style="display:none">
<h3>Other Trade Shows</h3>
<ul class="trade"><asp:Repeater ID="re_tradeot" runat="server"><ItemTemplate>
<li><a href="/tradeshowfolder/tradeshow_detail.aspx?ID=<%# Eval("iTsid") %>"><%# Eval("cTstitle") %></a> <%# Eval("cTstime") %> <%# Eval("cTsplace") %></li>
</ItemTemplate></asp:Repeater></ul>
</div>
<uc:show_right ID="show_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
