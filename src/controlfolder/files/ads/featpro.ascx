<%@ Control Language="C#" Inherits="EvmeTro.controlfolder.files.ads.featpro" %>
