<%@ Page Language="C#" Inherits="Ixlelin.UserPanel.UID02811APage" %>
