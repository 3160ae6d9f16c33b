<%@ Page Language="C#" Inherits="EvmeTro.selloffersfolder.user_offers_list" %>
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
<h1><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/companies/u<%= iUid %>"><%= Companyname %></a></h1>
<ul class="groups"><li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/tradeleads_list/u<%= iUid %>/all-tradeleads.html">All Offers (<%= ProCounts %>)</a></li>
<asp:Repeater ID="offercategory" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/tradeleads_group/u<%= iUid %>p<%# Eval("iSgid") %>/<%= FullName %>-<%# GetFormatURL(Eval("cSgname").ToString()) %>.html"><%# Eval("cSgname") %></a></li>
</ItemTemplate></asp:Repeater></ul>
<h2><%= groupname %></h2>
<asp:Repeater ID="OfferList" runat="server"><ItemTemplate>
<div class="offer"><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/tradeleads/u<%# Eval("iUid") %>p<%# Eval("iSiid") %>/<%= GetFormatURL(FullName) %>-<%# GetFormatURL(Eval("cSitopic").ToString()) %>.html"><%# Eval("cSitopic") %></a>
<p><%# Eval("cSiintro") %></p>
<p><%# getFormatSellTags(Eval("cSilabel").ToString()) %></p>
<p><%# GetCataNav(Eval("iPlatlist").ToString()) %> <%# ReturnProvince(Eval("cProvince").ToString(), Eval("cCity").ToString()) %></p></div>
</ItemTemplate></asp:Repeater>
<%= GetCurrentPage() %>
<div class="card"><h3><%= FullName %></h3><p><%= Desc %></p>
<p>Business Type: <%= FormatBusiness(BusinessModel.Replace("|", ";")) %></p><p>Main Products: <%= manufacturer %></p>
<p>Contact: <%= LinkMan %>, <%= Address %>, Tel <%= Tel %>, Fax <%= Fax %></p></div>
<uc:ct_down_search ID="ct_down_search1" runat="server" />
<h3>Related Products</h3>
<asp:Repeater ID="searchResults" runat="server"><ItemTemplate>
<div class="pro"><a href="<%# ReturnTTorWbsProUrl(Eval("cWdDomain").ToString(), Eval("iPid").ToString(), Eval("iUserID").ToString(), Eval("cProductName").ToString(), "") %>"><%# Eval("cProductName") %></a></div>
</ItemTemplate></asp:Repeater>
<asp:Panel ID="lblNoSearchResults" runat="server" Visible="false">No related products.</asp:Panel>
<uc:ct_right ID="ct_right1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
