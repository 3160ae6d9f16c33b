<%@ Page Language="C#" Inherits="cercode" %>
