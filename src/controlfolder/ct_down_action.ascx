<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.ct_down_action" %>
<div class="downaction"><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/register.html">Join Free</a> | <a href="<%= EvmeTro.AppConfig.HttpWebSite %>/commfolder/basket.aspx">Inquiry Basket</a></div>
