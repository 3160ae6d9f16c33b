<%@ Page Language="C#" Inherits="EvmeTro.selloffersfolder.sm_tags_sells" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head_selloffer.ascx" TagName="ct_head_selloffer" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_down_search.ascx" TagName="ct_down_search" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_right.ascx" TagName="ct_right" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head_selloffer ID="ct_head_selloffer1" runat="server" />
<h1><%= HeaderInfo %></h1>
<div class="tops">Related: <%= Tops %></div>
<dl class="prolistTopBar"><dt><%= NumberOfMatches %> sell offers</dt><dd><%= GetTopCurrentPage() %></dd></dl>
<%= errorstr %>
<asp:Repeater ID="SearchOfferList" runat="server"><ItemTemplate>
<div class="offer"><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/tradeleads/u<%# Eval("iUserID") %>p<%# Eval("iSiid") %>/<%# GetFormatURL(Eval("cName").ToString()) %>-<%# GetFormatURL(Eval("cSitopic").ToString()) %>.html"><%# Eval("cSitopic") %></a>
<%# ReturnServer(Eval("iElevel").ToString()) %>
<p><%# Delhtml(Eval("cSiintro").ToString()) %></p>
<p><%# getFormatProductsTags(Eval("cSilabel").ToString()) %></p>
<a href="<%# ReturnTTorWbsUserUrl(Eval("cWdDomain").ToString(), Eval("iUserID").ToString()) %>"><%# Eval("cName") %></a> <%# ReturnProvince(Eval("cProvince").ToString(), Eval("cCity").ToString()) %></div>
</ItemTemplate></asp:Repeater>
<%= GetCurrentPage() %>
<uc:ct_down_search ID="ct_down_search1" runat="server" />
<h3>Related Products</h3>
<asp:Repeater ID="searchResults" runat="server"><ItemTemplate>
<div class="pro"><a href="<%# ReturnTTorWbsProUrl(Eval("cWdDomain").ToString(), Eval("iPid").ToString(), Eval("iUserID").ToString(), Eval("cProductName").ToString(), "") %>"><%# Eval("cProductName") %></a></div>
</ItemTemplate></asp:Repeater>
<asp:Panel ID="lblNoSearchResults" runat="server" Visible="false">No related products.</asp:Panel>
<h3>Related Searches</h3>
<ul class="tags"><%= Tags %></ul>
<h3>Featured Companies</h3>
<ul class="coms"><asp:Repeater ID="ComFoundaList" runat="server"><ItemTemplate>
<li><a href="<%# ReturnTTorWbsUserUrl(Eval("cWdDomain").ToString(), Eval("iUid").ToString()) %>"><%# Eval("cName") %></a> <%# getFormatProductsTags(Eval("cMainSell").ToString()) %></li>
</ItemTemplate></asp:Repeater></ul>
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
