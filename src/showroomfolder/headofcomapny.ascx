<%@ Control Language="C#" Inherits="EvmeTro.showroomfolder.headofcomapny" %>
<script type="text/javascript">function goUrl(u) { location.href = u; }</script>
<div><%= login_state %></div>
