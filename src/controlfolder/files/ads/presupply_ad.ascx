<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.files.ads.presupply_ad" %>
