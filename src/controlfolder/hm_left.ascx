<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.hm_left" %>
<div class="hm_left"><h3>Browse</h3><ul>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/product_dir.html">Products</a></li>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/buyoffer_dir/page_no_1.html">Buy Leads</a></li>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/profile_dir/">Companies</a></li>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/tradeshow.html">Trade Shows</a></li>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/news/">News</a></li>
</ul></div>
