/*
 * Checks the typed user name and password against the User_Login table. On a match it stores the
 * user name in the session and redirects to AllBalInfo.aspx; otherwise it triggers a client-side
 * alert. The first non-postback load abandons any existing session, so opening this page logs the
 * user out.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;



public partial class Login_Form_EOD : System.Web.UI.Page
{
    /// <summary>
    /// Each page instance builds its own connection; the click handler opens and closes it.
    /// </summary>
    SqlConnection con = new SqlConnection(System.Web.Configuration.WebConfigurationManager.ConnectionStrings["AllAccountInfo_ConnectionString"].ConnectionString);
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            Session.Abandon();
        }
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        string userFromUI = TextBox_LoginForm_UserName.Text;
        string passwordFromUI = TextBox_LoginForm_Password.Text;


        try
        {
            con.Open();
            // The query is parameterized, so it returns a row only when both the name and the
            // password match.
            SqlCommand cmd = new SqlCommand("Select * From User_Login where User_Name = @userName and User_Password = @userPassword", con);
            cmd.Parameters.AddWithValue("@userName", userFromUI);
            cmd.Parameters.AddWithValue("@userPassword", passwordFromUI);

            SqlDataReader dr = cmd.ExecuteReader();

            if (dr.Read())
            {
                string userid = dr["User_Name"].ToString();

                Session["userName"] = userid;

                // Passing false lets execution continue, so the following Close still runs.
                Response.Redirect("~/AllBalInfo.aspx", false);


                con.Close();
            }

            else
            {
                // This registers a startup call to the client function shown when no row matched.
                ClientScript.RegisterStartupScript(this.GetType(), "randomtext", "alertme_LoginForm_WrongUserIDPassword()", true);
                TextBox_LoginForm_UserName.Focus();
            }
            con.Close();
        }
        catch (Exception ex)
        {
            con.Close();
            // The exception message is written straight into the page output.
            Response.Write(ex.Message);
        }

    }
}
