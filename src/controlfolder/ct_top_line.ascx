<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.ct_top_line" %>
<div class="topline"><span id="loginfo"></span> | <a href="<%= TTSiteUrl %>/">Home</a></div>
<script type="text/javascript">
(function () {
    var x = new XMLHttpRequest();
    x.open("GET", "<%= TTSiteUrl %>/ashxfolder/getLogInfo.ashx?ac=logstate&t=" + new Date().getTime(), true);
    x.onload = function () { document.getElementById("loginfo").innerHTML = x.responseText.split("$")[0]; };
    x.send();
})();
</script>
