<%@ Page Language="C#" Inherits="EvmeTro.Cercode" %>
