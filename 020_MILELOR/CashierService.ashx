<%@ WebHandler Language="C#" Class="MILELOR.Mobile.Srv.CashierService" %>
