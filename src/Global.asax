<%@ Application Inherits="MeldeVel.Global" Language="C#" %>
