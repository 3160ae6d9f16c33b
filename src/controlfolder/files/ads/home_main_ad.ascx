<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.files.ads.home_main_ad" %>
