/*
 * Shows a summary for one user, built from a single call to usp_SummaryReport on the HealthcareDB
 * connection and keyed by the signed-in user's identity name. CreateChildControls fills the labels
 * and grids first and then adds them to Controls. Render forces that step through
 * EnsureChildControls and then writes every control by hand into one table. The first result set
 * supplies five name-value rows, the second feeds the activities grid and the third the vitals
 * grid.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Runtime.InteropServices;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
namespace SummaryReport
{
    [Guid("61df8ae0-7584-4934-886e-42cd0690fb52")]
    public class SummaryReport : System.Web.UI.WebControls.WebParts.WebPart
    {
        /// <summary>
        /// Labels 1 to 10 come in pairs for the first five columns of result set 0. Each odd label
        /// takes a column name and the next even one takes that column's value. Label11 is the
        /// colon separator, and Label12 and Label13 are section headings.
        /// </summary>
        Label Label1;
        Label Label2;
        Label Label3;
        Label Label4;
        Label Label5;
        Label Label6;
        Label Label7;
        Label Label8;
        Label Label9;
        Label Label10;
        Label Label11;
        Label Label12;
        Label Label13;
        /// <summary>
        /// gvActivity is bound to result set 1 and gvVital to result set 2. Both generate their
        /// columns from whatever the procedure returns.
        /// </summary>
        GridView gvActivity;
        GridView gvVital;

        public SummaryReport()
        {
            //
            //    To be used when embedding the WebPart markup < webparts:SummaryReport runat="server"/> in .aspx pages, DO NOT use under visual web parts
            //
            ExportMode = WebPartExportMode.All;
            Label1 = new Label();
            Label2 = new Label();
            Label3 = new Label();
            Label4 = new Label();
            Label5 = new Label();
            Label6 = new Label();
            Label7 = new Label();
            Label8 = new Label();
            Label9 = new Label();
            Label10 = new Label();
            Label11 = new Label();
            Label12 = new Label();
            Label13= new Label();
            gvActivity = new GridView();
            gvVital = new GridView();
        }

        //
        //  Create any child controls you want to include, and construct your web part here
        //
        protected override void CreateChildControls()
        {


            //
            //   Call GetSummaryReport method to get the selected user information to the page.
            //
            GetSummaryReport(this.Page.User.Identity.Name);
            // The data call comes before the controls join Controls, so the labels get their text
            // while detached.
            base.CreateChildControls();

            //
            //  Assign all controls in the web page.
            //
            this.Controls.Add(Label1);
            this.Controls.Add(Label2);
            this.Controls.Add(Label3);
            this.Controls.Add(Label4);
            this.Controls.Add(Label5);
            this.Controls.Add(Label6);
            this.Controls.Add(Label7);
            this.Controls.Add(Label8);
            this.Controls.Add(Label9);
            this.Controls.Add(Label10);
            this.Controls.Add(Label11);
            this.Controls.Add(Label12);
            this.Controls.Add(Label13);
            // Render writes each control explicitly, so the order of these Add calls does not set
            // the layout.
            this.Controls.Add(gvActivity);
            this.Controls.Add(gvVital);
        }
        //
        //   Create method GetSummaryReport to get User Information from Database.
        public void  GetSummaryReport(string strUserID)
        {
            Database db = DatabaseFactory.CreateDatabase("HealthcareDB");
            string SPName = "usp_SummaryReport";
            DbCommand dbCommand = db.GetStoredProcCommand(SPName);
            db.AddInParameter(dbCommand, "@UserID", DbType.String, strUserID);
            DataSet dataSet = db.ExecuteDataSet(dbCommand);

            // Only result set 0 is checked. An empty or missing user row leaves every label blank
            // and both grids unbound. Once this check passes, columns 0 to 4 and result sets 1 and
            // 2 are read without further checks, so usp_SummaryReport must return at least three
            // tables, the first with at least five columns.
            if(dataSet.Tables.Count>0 && dataSet.Tables[0].Rows.Count>0)
            {
                //Get User Information.
            Label1.Text = dataSet.Tables[0].Columns[0].ColumnName;
            // Only row 0 is read, so any further rows in result set 0 are not shown. A database
            // null becomes an empty label because DBNull.ToString returns an empty string.
            Label2.Text = dataSet.Tables[0].Rows[0][0].ToString();

            // For example, if the second column is named X and row 0 holds 42 there, Label3 shows
            // X and Label4 shows 42, rendered in the second table row as X : 42.
            Label3.Text = dataSet.Tables[0].Columns[1].ColumnName;
            Label4.Text = dataSet.Tables[0].Rows[0][1].ToString();

            Label5.Text = dataSet.Tables[0].Columns[2].ColumnName;
            Label6.Text = dataSet.Tables[0].Rows[0][2].ToString();

            Label7.Text = dataSet.Tables[0].Columns[3].ColumnName;
            Label8.Text = dataSet.Tables[0].Rows[0][3].ToString();

            Label9.Text = dataSet.Tables[0].Columns[4].ColumnName;
            Label10.Text = dataSet.Tables[0].Rows[0][4].ToString();

            //
            //   Create styles for text labels.
            //
            Label11.Text = ":";
            // The headings get text and style only on this branch, so they render empty when no
            // user row comes back.
            Label12.Text = "Activities Done:";
            Label12.Font.Bold = true;
            Label12.Font.Size = 9;
            ColorConverter cc = new ColorConverter();
            // The hex string is parsed once, and the same Color value colours both headings.
            Color c = (Color)cc.ConvertFromString("#1A5E56");
            Label12.ForeColor = c;
            Label13.Text = "Vital Information:";
            Label13.Font.Bold = true;
            Label13.Font.Size = 9;
            Label13.ForeColor = c;

            //Get and Create Activities Log Report.
            gvActivity.DataSource = dataSet.Tables[1];
            gvActivity.DataBind();
            // HeaderRow is null when binding produced no data rows, so it is styled only when rows
            // exist.
            if (gvActivity.Rows.Count > 0)
            {
                gvActivity.HeaderRow.Visible = true;
                gvActivity.HeaderRow.BackColor = System.Drawing.Color.AliceBlue;
                gvActivity.GridLines=GridLines.Both;
                
            }
            
            //Get and Create Vital Log Report.
            gvVital.DataSource = dataSet.Tables[2];
            gvVital.DataBind();
            if (gvVital.Rows.Count > 0)
            {
                gvVital.HeaderRow.Visible = true;
                gvVital.HeaderRow.BackColor = System.Drawing.Color.AliceBlue;
                gvVital.GridLines = GridLines.Both;
            }
            }

        }

        //
        //   Use this method to determine the WebPart's settings and HTML interface.
        //
        protected override void Render(HtmlTextWriter writer)
        {
            // This triggers CreateChildControls, and with it the database call, if child controls
            // have not yet been created for this part.
            this.EnsureChildControls();
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "1", true); //Create table with padding.
            writer.RenderBeginTag("TABLE");
            writer.RenderBeginTag("TR");
            writer.RenderBeginTag("TD");
            Label1.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderBeginTag("TD");
            // The same Label11 instance is rendered in each of the five rows. Each RenderControl
            // call writes its current text again, so one control serves every separator.
            Label11.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderBeginTag("TD");
            Label2.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag("TR");
            writer.RenderBeginTag("TD");
            Label3.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderBeginTag("TD");
            Label11.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderBeginTag("TD");
            Label4.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag("TR");
            writer.RenderBeginTag("TD");
            Label5.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderBeginTag("TD");
            Label11.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderBeginTag("TD");
            Label6.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag("TR");
            writer.RenderBeginTag("TD");
            Label7.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderBeginTag("TD");
            Label11.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderBeginTag("TD");
            Label8.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag("TR");
            writer.RenderBeginTag("TD");
            Label9.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderBeginTag("TD");
            Label11.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderBeginTag("TD");
            Label10.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag("TR");
            // These rows have one cell instead of three, so each heading and grid sits in the
            // first column, under the field names.
            writer.RenderBeginTag("TD");
            Label12.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag("TR");
            writer.RenderBeginTag("TD");
            gvActivity.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag("TR");
            writer.RenderBeginTag("TD");
            Label13.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag("TR");
            writer.RenderBeginTag("TD");
            gvVital.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            // This closes the TABLE. RenderEndTag pops tags in stack order, so every end call must
            // pair with a begin call above.
            writer.RenderEndTag();
        }
    }
}
