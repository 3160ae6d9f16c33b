<%@ Application Language="C#" Inherits="EvmeTro.Global" %>
