<%@ Page Language="C#" Inherits="EvmeTro.productsfolder.sm_tags_products" %>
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
<div class="tops"><%= Tops %></div>
<ul class="top"><asp:Repeater ID="TopProductList" runat="server"><ItemTemplate>
<li class="toppro"><a href="<%# ReturnTTorWbsProUrl(Eval("cWdDomain").ToString(), Eval("iPid").ToString(), Eval("iUid").ToString(), Eval("cProductName").ToString(), "") %>"><%# Eval("cProductName") %></a>
<a href="<%# ReturnTTorWbsUserUrl(Eval("cWdDomain").ToString(), Eval("iUid").ToString()) %>"><%# Eval("cName") %></a></li>
</ItemTemplate></asp:Repeater></ul>
<% if (NumberOfMatches > 0) { %><div class="count">About <%= NumberOfMatches %> results</div><% } %>
<%= GetTopCurrentPage() %>
<%= errorstr %>
<asp:Repeater ID="SearchProductsList" runat="server"><ItemTemplate>
<div class="pro"><a href="<%# ReturnTTorWbsProUrl(Eval("cWdDomain").ToString(), Eval("iPid").ToString(), Eval("iUserID").ToString(), Eval("cProductName").ToString(), "") %>"><%# Eval("cProductName") %></a>
<%# ReturnServer(Eval("iElevel").ToString()) %>
<p><%# Delhtml(Eval("cDes").ToString()) %></p>
<p><%# getFormatProductsTags(Eval("cKeywords").ToString()) %></p>
<a href="<%# ReturnTTorWbsUserUrl(Eval("cWdDomain").ToString(), Eval("iUserID").ToString()) %>"><%# Eval("cName") %></a> <%# ReturnProvince(Eval("cProvince").ToString(), Eval("cCity").ToString()) %></div>
</ItemTemplate></asp:Repeater>
<%= GetCurrentPage() %>
<h2>Sell Offers</h2>
<ul class="offers"><asp:Repeater ID="SearchOfferList" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/tradeleads/u<%# Eval("iUserID") %>p<%# Eval("iSiid") %>/<%# GetFormatURL(Eval("cName").ToString()) %>-<%# GetFormatURL(Eval("cSitopic").ToString()) %>.html"><%# Eval("cSitopic") %></a></li>
</ItemTemplate></asp:Repeater></ul>
<h2>Related</h2>
<ul class="tags"><%= Tags %></ul>
<uc:ct_down_search ID="ct_down_search1" runat="server" />
<uc:ct_down_action ID="ct_down_action1" runat="server" />
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
