<%@ Control Language="C#" Inherits="EvmeTro.tradeshowfolder.controlfolder.show_right" %>
<div class="showsearch">
<h3>Search Trade Shows</h3>
<input type="text" id="tskey" />
<select id="tsstr"><option value="">All Industries</option><%= indlist %></select>
<select id="tsdate"><option value="|">All Months</option><%= localyear %><%= nextyear %></select>
<select id="tslc"><option value="">All Countries</option><%= loclist %></select>
<input type="button" value="Search" onclick="var g=function(i){return document.getElementById(i).value;};var d=g('tsdate').split('|');location.href='/tradeshow/search.html?str='+g('tsstr')+'&year='+d[0]+'&month='+d[1]+'&lc='+g('tslc')+'&page=1&key='+encodeURIComponent(g('tskey'));" />
</div>
