<%@ Page Language="C#" Inherits="err" %>
