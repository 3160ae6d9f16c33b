<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.products.list_view" %>
<%@ Register Src="~/controlfolder/ct_down_search.ascx" TagName="ct_down_search" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_down_action.ascx" TagName="ct_down_action" TagPrefix="uc" %>
<h1><%= _cataname %></h1>
<%= tagdiv %>
<%= topbardiv %>
<%= errorstr %>
<script>function basket(id){var m=document.cookie.match(/Basket_ProductIds=([^;]*)/);document.cookie='Basket_ProductIds='+(m?m[1]:'')+'1-'+id+'|;path=/';}</script>
<asp:Repeater ID="SearchProList" runat="server"><ItemTemplate>
<div class="pro"><a href="<%# ReturnTTorWbsProUrl(Eval("cWdDomain").ToString(), Eval("iPid").ToString(), Eval("iUserID").ToString(), Eval("cProductName").ToString(), "") %>"><%# Eval("cProductName") %></a>
<%# ReturnServer(Eval("iElevel").ToString()) %>
<p><%# Eval("cDes") %></p>
<p><%# getFormatProductsTags(Eval("cKeywords").ToString()) %></p>
<a href="<%# ReturnTTorWbsUserUrl(Eval("cWdDomain").ToString(), Eval("iUserID").ToString()) %>"><%# Eval("cName") %></a> <%# ReturnProvince(Eval("cProvince").ToString(), Eval("cCity").ToString()) %>
<a href="#" onclick="basket(<%# Eval("iPid") %>);return false;">Add to Basket</a></div>
</ItemTemplate></asp:Repeater>
<%= pagediv %>
<uc:ct_down_search ID="ct_down_search1" runat="server" />
<uc:ct_down_action ID="ct_down_action1" runat="server" />
