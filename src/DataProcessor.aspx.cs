/*
 * Page code-behind with an empty load handler and no page methods; it creates a WebHelperBL
 * instance with each page object.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BLL;
using BOL;
using ClosedXML.Excel;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Microsoft.Reporting.WebForms;
using System.Web.Services;

namespace MeldeVel
{
    public partial class DataProcessor : System.Web.UI.Page
    {
        private WebHelperBL webHelperBL = new WebHelperBL();

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
