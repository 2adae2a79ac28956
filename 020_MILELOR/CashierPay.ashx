<%@ WebHandler Language="C#" Class="MILELOR.Mobile.Srv.CashierPay" %>
