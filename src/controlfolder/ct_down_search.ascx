<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.ct_down_search" %>
<div class="downsearch">
<input type="text" id="downkey" value="<%= HttpUtility.HtmlEncode(key) %>" />
<input type="button" value="Search" onclick="var k=document.getElementById('downkey').value.replace(/[^A-Za-z0-9]+/g,'-').replace(/^-|-$/g,'');if(k)location.href='<%= EvmeTro.AppConfig.HttpWebSite %>/'+k.toLowerCase()+'-products/';" />
</div>
