<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.ct_right" %>
<div class="right">
<%= keystr %>
<%= Market %>
<h3>Recommended Companies</h3>
<ul class="members"><asp:Repeater ID="MemberList" runat="server"><ItemTemplate>
<li><a href="<%= EvmeTro.AppConfig.HttpWebSite %>/companies/u<%# Eval("iUid") %>"><%# Eval("cName") %></a><br /><%# GetMemberKey(Eval("cMainSell").ToString()) %></li>
</ItemTemplate></asp:Repeater></ul>
</div>
