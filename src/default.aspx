<%@ Page Language="C#" Inherits="EvmeTro._default" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/hm_left.ascx" TagName="hm_left" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/files/ads/home_main_ad.ascx" TagName="home_main_ad" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/files/ads/featpro.ascx" TagName="featpro" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/files/ads/presupply_ad.ascx" TagName="presupply_ad" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/files/ads/home_com_ad.ascx" TagName="home_com_ad" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<uc:hm_left ID="hm_left1" runat="server" />
<uc:home_main_ad ID="home_main_ad1" runat="server" />
<h2>Trade Shows</h2>
<ul class="trade"><asp:Repeater ID="re_trade" runat="server"><ItemTemplate>
<li><%# Date(Eval("dTsBegintime").ToString()) %> <a href="<%= EvmeTro.AppConfig.HttpWebSite %>/tradeshowfolder/tradeshow_detail.aspx?ID=<%# Eval("iTsid") %>"><%# Format(Eval("cTstitle").ToString(), 60) %></a></li>
</ItemTemplate></asp:Repeater></ul>
<h2>New Products</h2>
<ul class="pro"><asp:Repeater ID="re_pro" runat="server"><ItemTemplate>
<li><a href="<%# ReturnTTorWbsProUrl(Eval("iPid").ToString(), Eval("iUid").ToString(), Eval("cProductName").ToString()) %>"><%# Format(Eval("cProductName").ToString(), 40) %></a></li>
</ItemTemplate></asp:Repeater></ul>
<h2>Buy Leads</h2>
<ul class="buy"><asp:Repeater ID="re_buy" runat="server"><ItemTemplate>
<li><%# Date(Eval("dBibegin").ToString()) %> <a href="<%= EvmeTro.AppConfig.HttpWebSite %>/buyoffersfolder/bbsdetail.aspx?pid=<%# Eval("iBiid") %>"><%# Format(Eval("cBitopic").ToString(), 60) %></a></li>
</ItemTemplate></asp:Repeater></ul>
<uc:featpro ID="featpro1" runat="server" />
<h2>Featured Products</h2>
<ul class="featpro"><%= featprotext %></ul>
<uc:presupply_ad ID="presupply_ad1" runat="server" />
<h2>Trade News</h2>
<ul class="news"><asp:Repeater ID="re_news" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/newsfolder/detail.aspx?id=<%# Eval("iSnid") %>"><%# Format(Eval("cStitle").ToString(), 60) %></a></li>
</ItemTemplate></asp:Repeater></ul>
<uc:home_com_ad ID="home_com_ad1" runat="server" />
<uc:ct_root ID="ct_root1" runat="server" />
</body>
</html>
