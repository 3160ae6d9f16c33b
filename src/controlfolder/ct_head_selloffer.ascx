<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.ct_head_selloffer" %>
<%@ Register Src="~/controlfolder/ct_top_search.ascx" TagName="ct_top_search" TagPrefix="uc" %>
<div class="head"><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/"><strong>EvmeTro</strong></a> <span class="listtype"><%= ListType %></span>
<uc:ct_top_search ID="ct_top_search1" runat="server" />
<div class="searchkey"><%= HttpUtility.HtmlEncode(key) %></div>
</div>
