<%@ Page Language="C#" Inherits="EvmeTro.indexfolder.hot_index.index" %>
<%@ Register Src="~/controlfolder/ct_top_line.ascx" TagName="ct_top_line" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_head.ascx" TagName="ct_head" TagPrefix="uc" %>
<%@ Register Src="~/controlfolder/ct_root.ascx" TagName="ct_root" TagPrefix="uc" %>
<!DOCTYPE html>
<html><head><meta charset="utf-8" /><title>Hot Index - EvmeTro</title></head>
<body>
<uc:ct_top_line ID="ct_top_line1" runat="server" />
<uc:ct_head ID="ct_head1" runat="server" />
<h1>Hot Index</h1>
<ul class="hot">
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/productsfolder/newproducts.aspx">New Products</a></li>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/companyfolder/manufacturers.aspx">New Manufacturers</a></li>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/selloffersfolder/selloffer.aspx">New Sell Offers</a></li>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/indexfolder/hot_index/word_index.aspx">A-Z Index</a></li>
</ul>
<uc:ct_root ID="ct_root1" runat="server" />
</body></html>
