<%@ Control Language="C#" Inherits="EvmeTro.servicefolder.controlfolder.about_menu" %>
<ul class="menu">
<li><a href="<%= urls[0] %>"<%= items[0] %>>About Us</a></li>
<li><a href="<%= urls[1] %>"<%= items[1] %>>Our Services</a></li>
<li><a href="<%= urls[2] %>"<%= items[2] %>>Terms of Use</a></li>
<li><a href="<%= urls[3] %>"<%= items[3] %>>Success Stories</a></li>
<li><a href="<%= urls[4] %>"<%= items[4] %>>Feedback</a></li>
<li><a href="<%= urls[5] %>"<%= items[5] %>>Contact Us</a></li>
</ul>
