<%@ Page Language="C#" Inherits="EvmeTro.companyfolder.manufactruerslist" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head_products.ascx" TagName="ct_head_products" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_down_search.ascx" TagName="ct_down_search" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_down_action.ascx" TagName="ct_down_action" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head_products ID="ct_head_products1" runat="server" />
<h1><%= HeaderInfo %></h1>
<%= GetTopCurrentPage() %>
<ul class="companies"><asp:Repeater ID="Manufactruerslist" runat="server"><ItemTemplate>
<li><a href="<%# ReturnTTorWbsUserUrl(Eval("cWdDomain").ToString(), Eval("iUid").ToString()) %>"><%# Eval("cName") %></a> <%# ReturnProvince(Eval("cProvince").ToString(), Eval("cCity").ToString()) %> <%# Type(Eval("dWdend").ToString()) %><%# TypeLevel(Eval("iElevel").ToString()) %>
<p><%# SubStr(Eval("cDesc").ToString(), 200) %></p><p><%# FormatTagsLinks(Eval("cMainSell").ToString()) %></p></li>
</ItemTemplate></asp:Repeater></ul>
<%= errorstr %>
<%= GetCurrentPage() %>
<h2>Products</h2>
<ul class="pro"><asp:Repeater ID="searchResults" runat="server"><ItemTemplate>
<li><a href="<%# ReturnTTorWbsProUrl(Eval("cWdDomain").ToString(), Eval("iPid").ToString(), Eval("iUserID").ToString(), Eval("cProductName").ToString(), Eval("cFormatedUrl").ToString()) %>"><%# Eval("cProductName") %></a> <%# getFormatProductsTags(Eval("cKeywords").ToString()) %></li>
</ItemTemplate></asp:Repeater></ul>
<asp:Panel ID="lblNoSearchResults" runat="server" Visible="false">No products found.</asp:Panel>
<uc:ct_down_search ID="ct_down_search1" runat="server" />
<uc:ct_down_action ID="ct_down_action1" runat="server" />
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
