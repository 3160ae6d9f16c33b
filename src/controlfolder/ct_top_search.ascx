<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.ct_top_search" %>
<div class="topsearch">
<input type="text" id="topkey" value="<%= key %>" />
<input type="button" value="Search" onclick="var k=document.getElementById('topkey').value.replace(/[^A-Za-z0-9]+/g,'-').replace(/^-|-$/g,'');if(k)location.href='<%= EvmeTro.AppConfig.HttpWebSite %>/'+k.toLowerCase()+'-products/';" />
<div class="hotkeys"><%= Keys %></div>
</div>
