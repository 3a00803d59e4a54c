<%@ Page Language="C#" Inherits="MeldeVel.DataLoader" %>
