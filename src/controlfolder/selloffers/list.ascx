<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.selloffers.list" %>
<%@ Register Src="~/controlfolder/ct_down_search.ascx" TagName="ct_down_search" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_down_action.ascx" TagName="ct_down_action" TagPrefix="uc" %>
<h1><%= _cataname %></h1>
<ul class="subcata"><asp:Repeater ID="SubCategoryList" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/selloffer_dir/<%# Eval("iDioid") %>/<%# Eval("cFormat") %>.html"><%# Eval("cName") %></a></li><%# GetUL() %>
</ItemTemplate></asp:Repeater></ul>
<%= tagdiv %>
<%= topbardiv %>
<%= errorstr %>
<script>function basket(id){var m=document.cookie.match(/Basket_ProductIds=([^;]*)/);document.cookie='Basket_ProductIds='+(m?m[1]:'')+'2-'+id+'|;path=/';}</script>
<asp:Repeater ID="SearchOfferList" runat="server"><ItemTemplate>
<div class="offer"><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/tradeleads/u<%# Eval("iUserID") %>p<%# Eval("iSiid") %>/<%# GetFormatURL(Eval("cName").ToString()) %>-<%# GetFormatURL(Eval("cSitopic").ToString()) %>.html"><%# Eval("cSitopic") %></a>
<%# ReturnServer(Eval("iElevel").ToString()) %>
<p><%# Eval("cSiintro") %></p>
<p><%# getFormatProductsTags(Eval("cSilabel").ToString()) %></p>
<a href="<%# ReturnTTorWbsUserUrl(Eval("cWdDomain").ToString(), Eval("iUserID").ToString()) %>"><%# Eval("cName") %></a> <%# ReturnProvince(Eval("cProvince").ToString(), Eval("cCity").ToString()) %>
<a href="#" onclick="basket(<%# Eval("iSiid") %>);return false;">Add to Basket</a></div>
</ItemTemplate></asp:Repeater>
<%= pagediv %>
<uc:ct_down_search ID="ct_down_search1" runat="server" />
<uc:ct_down_action ID="ct_down_action1" runat="server" />
