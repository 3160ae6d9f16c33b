<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.ct_top_line" %>
<div class="topline"><span id="loginfo"></span> | <a href="<%= TTSiteUrl %>/">Home</a>
| <a href="<%= TTSiteUrl %>/product_dir.html">Products</a> | <a href="<%= TTSiteUrl %>/selloffer_dir.html">Sell Offers</a> | <a href="<%= TTSiteUrl %>/buyoffer_dir/page_no_1.html">Buy Leads</a>
| <a href="<%= TTSiteUrl %>/companyfolder/companies.aspx">Companies</a> | <a href="<%= TTSiteUrl %>/tradeshow.html">Trade Shows</a> | <a href="<%= TTSiteUrl %>/news/">News</a>
| <a href="<%= TTSiteUrl %>/indexfolder/products/index.aspx">Indexes</a></div>
<script type="text/javascript">
(function () {
    var x = new XMLHttpRequest();
    x.open("GET", "<%= TTSiteUrl %>/ashxfolder/getLogInfo.ashx?ac=logstate&t=" + new Date().getTime(), true);
    x.onload = function () { document.getElementById("loginfo").innerHTML = x.responseText.split("$")[0]; };
    x.send();
})();
</script>
