<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.files.ads.home_com_ad" %>
