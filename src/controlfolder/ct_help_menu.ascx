<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.ct_help_menu" %>
<ul class="menu">
<li><a href="default.aspx"<%= items[0] %>>Help Center</a></li>
<li><a href="privacy_policy.aspx"<%= items[1] %>>Privacy Policy</a></li>
<li><a href="premium_member.aspx"<%= items[2] %>>Premium Membership</a></li>
<li><a href="declaration.aspx"<%= items[3] %>>Declaration</a></li>
<li><a href="sitemap.aspx"<%= items[4] %>>Site Map</a></li>
<li><a href="links.aspx"<%= items[5] %>>Link Exchange</a></li>
</ul>
