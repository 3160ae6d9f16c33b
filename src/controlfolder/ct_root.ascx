<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.ct_root" %>
<div class="root"><ul class="spotlight"><%= Key %></ul>
<p><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/servicefolder/about/default.aspx">About Us</a> | <a href="<%= EvmeTro.AppConfig.HttpWebSite %>/servicefolder/help/default.aspx">Help Center</a>
| <a href="<%= EvmeTro.AppConfig.HttpWebSite %>/servicefolder/help/keytort.aspx">Keyword Infringement</a> | <a href="<%= EvmeTro.AppConfig.HttpWebSite %>/servicefolder/country/index.aspx">Country Guides</a>
| <a href="<%= EvmeTro.AppConfig.HttpWebSite %>/servicefolder/help/links.aspx">Link Exchange</a> | <a href="<%= EvmeTro.AppConfig.HttpWebSite %>/servicefolder/other/mailthispage.aspx">Tell a Friend</a></p>
<p>&copy; EvmeTro</p></div>
