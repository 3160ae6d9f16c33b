<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.ct_root" %>
<div class="root"><ul class="spotlight"><%= Key %></ul>
<p>&copy; EvmeTro</p></div>
