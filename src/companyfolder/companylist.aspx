<%@ Page Language="C#" Inherits="EvmeTro.companyfolder.companylist" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head_companies.ascx" TagName="ct_head_companies" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_down_search.ascx" TagName="ct_down_search" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_down_action.ascx" TagName="ct_down_action" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>Companies - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head_companies ID="ct_head_companies2" runat="server" />
<ul class="companies"><asp:Repeater ID="CompanyList" runat="server"><ItemTemplate>
<li><strong><%# Eval("cName") %></strong> <%# Eval("cProvince") %> <%# Eval("cCity") %> <%# Type(Eval("dWdend").ToString()) %><%# TypeLevel(Eval("iElevel").ToString()) %>
<p><%# Eval("cDesc") %></p><p><%# FormatTagsLinks(Eval("cMainSell").ToString()) %></p></li>
</ItemTemplate></asp:Repeater></ul>
<%= GetCurrentPage() %>
<uc:ct_down_search ID="ct_down_search1" runat="server" />
<uc:ct_down_action ID="ct_down_action1" runat="server" />
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
