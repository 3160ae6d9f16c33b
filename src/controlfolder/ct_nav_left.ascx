<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.ct_nav_left" %>
<div class="navleft"><h3>Index</h3><ul>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/indexfolder/companies/index.aspx">Companies Index</a></li>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/indexfolder/products/index.aspx">Products Index</a></li>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/indexfolder/selloffers/index.aspx">Sell Offers Index</a></li>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/indexfolder/hot_index/index.aspx">Hot Index</a></li>
</ul></div>
