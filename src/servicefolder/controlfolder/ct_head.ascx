<%@ Control Language="C#" Inherits="EvmeTro.servicefolder.controlfolder.head" %>
<div class="head"><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/"><strong>EvmeTro</strong></a></div>
