<%@ Control Language="C#" Inherits="EvmeTro.servicefolder.controlfolder.help_menu" %>
<ul class="menu">
<li><a href="/servicefolder/help/default.aspx">Help Center</a></li>
<li><a href="/servicefolder/help/terms.aspx">Terms of Use</a></li>
<li><a href="/servicefolder/help/links.aspx">Link Exchange</a></li>
</ul>
