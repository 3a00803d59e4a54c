/*
 * Receives a withdrawal from a client call, stamps its date, action type, creator and creation
 * time, and hands it with an operation code to the business layer, returning the result as
 * indented JSON.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using Newtonsoft.Json;

namespace MeldeVel
{
public partial class Withdrawals : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e){
        
    }
    [WebMethod(EnableSession = true)]
    public static string WithdrawalOperations(BOL.Withdrawal withdrawal, string WithDrawalDate,string Op) {
        DateParser dateParser = new DateParser();
        BLL.WithdrawalBL withdrawalObj = new BLL.WithdrawalBL();
        // A blank or all-space date falls back to the current server time.
        withdrawal.WithDrawalDate = string.IsNullOrEmpty(WithDrawalDate.Trim()) ? DateTime.Now : dateParser.ParseThisDate(WithDrawalDate);
        withdrawal.ActionType = BOL.ActionType.LocalAPI;
        // Reads the user from session, reachable because EnableSession is set.
        withdrawal.CreatedBy = HttpContext.Current.Session["UserID"].ToString();
        withdrawal.CreatedDate = DateTime.Now;
        return JsonConvert.SerializeObject(withdrawalObj.WithdrawalOperations(withdrawal, Op),Formatting.Indented);
    }
}
}
