<%@ Control Language="C#" Inherits="EvmeTro.servicefolder.controlfolder.about_menu" %>
<ul class="menu">
<li><a href="<%= urls[0] %>"<%= item[0] %>>About Us</a></li>
<li><a href="<%= urls[1] %>"<%= item[1] %>>Our Services</a></li>
<li><a href="<%= urls[2] %>"<%= item[2] %>>Terms of Use</a></li>
<li><a href="<%= urls[3] %>"<%= item[3] %>>Success Stories</a></li>
<li><a href="<%= urls[4] %>"<%= item[4] %>>Feedback</a></li>
<li><a href="<%= urls[5] %>"<%= item[5] %>>Contact Us</a></li>
</ul>
