/*
 * Lists the rows of the Account_Name table in a grid and lets the user add a new account name with
 * a type. On the first request the type drop-down is filled from the types already stored, with a
 * placeholder put in front; the grid is rebound on every request. The add handler rejects a
 * missing type or an existing name, otherwise inserts the row, resets the form and rebinds the
 * grid. All methods share one connection field, which each step opens and closes itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using System.Data;
using System.Data.SqlClient;
using System.Web.Configuration;

public partial class AddAccount : System.Web.UI.Page
{
    SqlConnection con = new SqlConnection(WebConfigurationManager.ConnectionStrings["AllAccountInfo_ConnectionString"].ConnectionString);

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            loadAccountType_InDropDownList();

            // Inserted after DataBind so the placeholder sits at index 0, which the add handler
            // treats as no type chosen.
            DropDownList_AddAcc_Type.Items.Insert(0, new ListItem("---Select---", "0"));

        }
        // Runs on postbacks too, so the grid is rebuilt each request.
        Load_Account_List();

    }

    // Load Account List in GridView

    public void Load_Account_List()
    {

        // Closing an already closed connection does nothing, so this keeps Open from failing if a
        // connection was left open.
        con.Close();
        con.Open();
        SqlDataAdapter sda = new SqlDataAdapter("Select ID, AN_Account_Name [Account Name], AN_Type [Type] from Account_Name ", con);
        DataTable dt_1 = new DataTable();
        sda.Fill(dt_1);
        GridView_AddAcc_AccountList.DataSource = dt_1;
        GridView_AddAcc_AccountList.DataBind();
        sda.Update(dt_1);
        con.Close();
    }

    // Store Account Name to Database

    protected void Button_AddAcc_AccountName_Click(object sender, EventArgs e)
    {

        con.Open();

        SqlCommand cmd_1 = new SqlCommand("Select AN_Account_Name From Account_Name Where ([AN_Account_Name] = @AN_Account_Name) ", con);
        cmd_1.Parameters.AddWithValue("@AN_Account_Name", TextBox_AddAcc_AccountName.Text);
        SqlDataReader rdr_1 = cmd_1.ExecuteReader();


        // The type is checked only after the name lookup has run.
        if (DropDownList_AddAcc_Type.SelectedIndex == 0)
        {
            ScriptManager.RegisterStartupScript(UpdatePanel_AddAcc, GetType(), "randomtext", "alertme_AddAcc_AccountTypeMissing()", true);
            con.Close();
            return;
        }

        else if (rdr_1.HasRows)
        {

            ScriptManager.RegisterStartupScript(UpdatePanel_AddAcc, GetType(), "randomtext", "alertme_AddAcc_AccountExist()", true);
            con.Close();
            return;
        }
        else
        {
            // Closing the connection also closes rdr_1, which would otherwise keep the connection
            // busy for the insert.
            con.Close();
            con.Open();
            SqlDataAdapter sda = new SqlDataAdapter("Insert into Account_Name (AN_Account_Name, AN_Type) values (@AN_Account_Name, @AN_Type) ", con);
            sda.SelectCommand.Parameters.AddWithValue("@AN_Account_Name", TextBox_AddAcc_AccountName.Text);
            sda.SelectCommand.Parameters.AddWithValue("@AN_Type", DropDownList_AddAcc_Type.SelectedItem.ToString());
            DataTable dt = new DataTable();
            // Fill runs the insert; no rows come back, so dt stays empty.
            sda.Fill(dt);

            ScriptManager.RegisterStartupScript(UpdatePanel_AddAcc, GetType(), "randomtext", "alertme_AddAcc_AddAccount()", true);

            TextBox_AddAcc_AccountName.Text = "";
            DropDownList_AddAcc_Type.SelectedIndex = 0;

            Load_Account_List();
        }
    }


    public void loadAccountType_InDropDownList()
    {
        SqlCommand cmd = new SqlCommand("select distinct AN_Type from Account_Name", con);
        SqlDataAdapter objDA = new SqlDataAdapter(cmd);
        DataSet objDS = new DataSet();

        // Fill opens and closes the closed connection itself; only the types already stored are
        // offered.
        objDA.Fill(objDS);
        DropDownList_AddAcc_Type.DataTextField = objDS.Tables[0].Columns["AN_Type"].ToString();
        DropDownList_AddAcc_Type.DataSource = objDS.Tables[0];
        DropDownList_AddAcc_Type.DataBind();
    }
}
