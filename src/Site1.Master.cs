/*
 * Guards every page that uses this master: if the login form has not set "userName" in the
 * session, it redirects there; otherwise it shows that name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.Configuration;
using System.Data.OleDb;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

public partial class MasterPage : System.Web.UI.MasterPage
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["userName"] == null)
        {
            // The single-argument Redirect ends the response, so the next line never runs with a
            // null session value.
            Response.Redirect("Login_Form_EOD.aspx");
        }
        Label_MP_LoggerName.Text = Session["userName"].ToString();

    }
}
