namespace SharePointWorkflowLibrary1
{
    using System;
    using System.Collections;
    using System.ComponentModel.Design;
    using System.Configuration;
    using System.Linq;
    using System.Workflow.ComponentModel.Compiler;
    using System.Workflow.ComponentModel.Serialization;
    using System.Workflow.ComponentModel;
    using System.Workflow.ComponentModel.Design;
    using System.Workflow.Runtime;
    using System.Workflow.Activities;
    using System.Workflow.Activities.Rules;
    using Microsoft.SharePoint;
    using Microsoft.SharePoint.Workflow;
    using Microsoft.SharePoint.WorkflowActions;
    using System.Data.SqlClient;
    using System.Data;
    using System.Data.Common;
	using System.IO;
    using System.Xml;
    using System.Text;
    using System.Security;
    using System.Security.Permissions;
    using System.Security.Principal;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using System.Security.Cryptography;

    public sealed class Workflow1 : StateMachineWorkflowActivity
    {
        /// <summary>
        /// State flow: InitialState waits for activation, then MemberInfoRetrievalState records the
        /// account, then IntermediateState waits for an item change. That change leads to the
        /// approve or reject branch and then EndState.
        /// </summary>
        private System.Workflow.Activities.CodeActivity RejectedCodeActivity;
        private System.Workflow.Activities.IfElseBranchActivity ifElseApprovedBranch;
        private System.Workflow.Activities.IfElseBranchActivity ifElseRejectedBranch;
        private System.Workflow.Activities.IfElseActivity ifElseApprovalStatusActivity;
        private System.Workflow.Activities.SetStateActivity setEndState;
        private Microsoft.SharePoint.WorkflowActions.OnWorkflowItemChanged onWorkflowItemChanged;
        private System.Workflow.Activities.CodeActivity IntermediateStateCodeActivity;
        private System.Workflow.Activities.EventDrivenActivity IntermediateStateEventDrivenActivity;
        private System.Workflow.Activities.SetStateActivity setIntermediateState;
        private System.Workflow.Activities.CodeActivity MemberInfoCodeActivity;
        private System.Workflow.Activities.StateInitializationActivity MemberInfoInitializationActivity;
        private System.Workflow.Activities.StateActivity MemberInfoRetrievalState;
        private System.Workflow.Activities.SetStateActivity setMemberInfoRetrievalState;
        private System.Workflow.Activities.StateActivity EndState;
        private System.Workflow.Activities.StateActivity IntermediateState;
        private System.Workflow.Activities.EventDrivenActivity eventDrivenActivity1;
        private Microsoft.SharePoint.WorkflowActions.OnWorkflowActivated onWorkflowActivated;
        private System.Workflow.Activities.StateActivity InitialState;

        string strUserName = null;
        String str1 = null;
        String str2 = null;
        String str3 = null;
        String str4 = null;
        String str5 = null;
        String str6 = null;
        String str7 = null;
        String str8 = null;
        String str9 = null;
        String str10 = null;
        String str11 = null;
        String str12 = null;
        String str13 = null;
        String str14 = null;
        String str15 = null;
        String str16 = null;
        String str17 = null;
        String str18 = null;
        String str19 = null;
        String str20 = null;
        String str21 = null;
        String str22 = null;
        String str23 = null;


       
        /// <summary>
        /// These public fields are targets of ActivityBind paths in InitializeComponent. Renaming
        /// them breaks the bindings.
        /// </summary>
        public SPWorkflowActivationProperties workflowProperties = new SPWorkflowActivationProperties();
        public Hashtable afterProperties = new Hashtable();
        public Hashtable beforeProperties = new Hashtable();

        // <summary>
        // Default constructor for workflow.
        // </summary>
        public Workflow1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs when SharePoint starts the workflow. The bound workflowProperties are filled in
        /// before this handler fires.
        /// </summary>
        private void onWorkflowActivated_Invoked(object sender, ExternalDataEventArgs e)
        {
            FileWriter("Workflow Activated");
        }
        // <summary>
        // This method writes a file.
        // </summary>
        // <param name="strText">String to be written into the file.</param>
        private void FileWriter(string strText)
        {
            // Each call appends one line, so the file keeps the trace of every message.
            FileStream f = new FileStream(@"C:\Sending.txt", FileMode.Append, FileAccess.Write);
            StreamWriter sw = new StreamWriter(f);
            sw.WriteLine(strText);
            sw.Close();
            f.Close();
        }


        /// <summary>
        /// Returns the text between the first occurrence of strStartNode and the first occurrence
        /// of strEndNode. intIndex must equal the length of strStartNode so the start tag is
        /// skipped. For example, "&lt;my:txtName&gt;" is 12 characters, so with
        /// "&lt;my:txtName&gt;Ann&lt;/my:txtName&gt;" the result is "Ann". Only the first match is
        /// used. An empty element written as one self-closing tag, such as "&lt;my:txtName /&gt;",
        /// gives an empty string. Otherwise, if either tag is absent, IndexOf returns -1 and
        /// Substring throws ArgumentOutOfRangeException. The text is read back unescaped, so
        /// "A &amp;amp; B" gives "A &amp; B".
        /// </summary>
        public string GetValueFromString(string strStartNode, string strEndNode, string XMLString, int intIndex)
        {
            int startindex = XMLString.IndexOf(strStartNode);
            int endIndex = XMLString.IndexOf(strEndNode);
            if (startindex < 0 && XMLString.Contains(strStartNode.Replace(">", " />")))
                return "";
            // Length = end tag position minus the first character after the start tag. An empty
            // element gives zero, which returns an empty string.
            string s2 = XMLString.Substring((startindex + intIndex), (endIndex - (startindex + intIndex)));
            return System.Net.WebUtility.HtmlDecode(s2);
        }

        // <summary>
        // This method logs the Enrollment data.
        // </summary>
        // <param name="str1">Enrollment parameter.</param>
        // <param name="str2">Enrollment parameter.</param>
        // <param name="str3">Enrollment parameter.</param>
        // <param name="str4">Enrollment parameter.</param>
        // <param name="str5">Enrollment parameter.</param>
        // <param name="str6">Enrollment parameter.</param>
        // <param name="str7">Enrollment parameter.</param>
        // <param name="str8">Enrollment parameter.</param>
        // <param name="str9">Enrollment parameter.</param>
        // <param name="str10">Enrollment parameter.</param>
        // <param name="str18">Enrollment parameter.</param>
        // <param name="str11">Enrollment parameter.</param>
        // <param name="str19">Enrollment parameter.</param>
        // <param name="str12">Enrollment parameter.</param>
        // <param name="str13">Enrollment parameter.</param>
        // <param name="str14">Enrollment parameter.</param>
        // <param name="str15">Enrollment parameter.</param>
        // <param name="str16">Enrollment parameter.</param>
        // <param name="str17">Enrollment parameter.</param>
        // <param name="strUserName">Enrollment parameter.</param>
        // <param name="str20">Enrollment parameter.</param>
        // <param name="str21">Enrollment parameter.</param>
        // <param name="str23">Enrollment parameter.</param>
        private void LogEnrollmentData(String str1, String str2, String str3, String str4, String str5, String str6, String str7, String str8,
            String str9, String str10, String str18, String str11, String str19, String str12, String str13,
            String str14, String str15, String str16, String str17, String strUserName, String str20, String str21,String str23)
        {
            // Any failure in building or running the command is caught here. Its message is
            // written to a file and the failure is thrown on, so the workflow does not complete.
            try
            {
                // Joins the address parts with commas in form order: address, city, state, zip.
                // For example, "A","B","C","D" gives "A,B,C,D". A null part becomes an empty
                // string.
                StringBuilder sb = new StringBuilder(str2 + "," + str3 + "," + str4 + "," + str5);

                // Builds feet and inches as text. For example, "5" and "10" give 5'10" (the
                // closing mark is a char appended to the string).
                StringBuilder sbInchesFeet = new StringBuilder(str11 + "'" + str19 + '"');


                // "HealthcareDB" must name a connection in the Enterprise Library data
                // configuration, otherwise CreateDatabase throws, and that is logged below.
                Database dbSharePoint = DatabaseFactory.CreateDatabase("HealthcareDB");

                string storedProcedure = "usp_LogEnrollmentData";

                DbCommand dCommand = dbSharePoint.GetStoredProcCommand(storedProcedure);

                // Parameter names must match those declared by usp_LogEnrollmentData. Every value
                // is passed as a string, including dates and numbers.
                dbSharePoint.AddInParameter(dCommand, "@Name", System.Data.DbType.String, str1);
                dbSharePoint.AddInParameter(dCommand, "@Address", System.Data.DbType.String, sb.ToString());
                dbSharePoint.AddInParameter(dCommand, "@Email", System.Data.DbType.String, str6);
                dbSharePoint.AddInParameter(dCommand, "@Phone", System.Data.DbType.String, str7);
                dbSharePoint.AddInParameter(dCommand, "@DOB", System.Data.DbType.String, str8);
                dbSharePoint.AddInParameter(dCommand, "@Gender", System.Data.DbType.String, str9);
                dbSharePoint.AddInParameter(dCommand, "@AccountName", System.Data.DbType.String, strUserName);
                dbSharePoint.AddInParameter(dCommand, "@MaritalStatus", System.Data.DbType.String, str10);
                dbSharePoint.AddInParameter(dCommand, "@isPregnant", System.Data.DbType.String, str18);
                dbSharePoint.AddInParameter(dCommand, "@Height", System.Data.DbType.String, sbInchesFeet.ToString());
                dbSharePoint.AddInParameter(dCommand, "@Weight", System.Data.DbType.String, str12);
                dbSharePoint.AddInParameter(dCommand, "@SystolicBP", System.Data.DbType.String, str13);
                dbSharePoint.AddInParameter(dCommand, "@DiastolicBP", System.Data.DbType.String, str14);
                dbSharePoint.AddInParameter(dCommand, "@TotalChol", System.Data.DbType.String, str15);
                dbSharePoint.AddInParameter(dCommand, "@HDLChol", System.Data.DbType.String, str16);
                dbSharePoint.AddInParameter(dCommand, "@Motivation", System.Data.DbType.String, str17);
                dbSharePoint.AddInParameter(dCommand, "@Group", System.Data.DbType.String, str20);
                dbSharePoint.AddInParameter(dCommand, "@Priority", System.Data.DbType.String, str21);
                dbSharePoint.AddInParameter(dCommand, "@DateModified", System.Data.DbType.String, str23);

                 dbSharePoint.ExecuteNonQuery(dCommand);

            }
            catch (Exception e)
            {
                // Like FileWriter, this appends the message to the file.
                FileStream f = new FileStream(@"C:\sample.txt", FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(f);
                sw.WriteLine(e.Message.ToString());
                sw.Close();
                f.Close();
                throw;
            }
        }
        // <summary>
        // Method to retrieve user information.
        // </summary>
        private void MemberInfoCodeActivity_ExecuteCode(object sender, EventArgs e)
        {
            // Runs on entry to MemberInfoRetrievalState, after which setIntermediateState moves
            // the workflow on to wait for item changes.
            FileWriter("Member Info Activity Reached");
            // The account of the person who submitted the form, kept by this workflow instance.
            strUserName = workflowProperties.Originator;
            FileWriter(strUserName);
        }

        private void IntermediateStateCodeActivity_ExecuteCode(object sender, EventArgs e)
        {
            FileWriter("Intermediate State Code Activity Reached");
            // SPSite and SPWeb are disposed by the using blocks. Objects obtained from them, such
            // as listItem and file, must not be used after this block.
            using (SPSite site = new SPSite(workflowProperties.SiteId))
            {
                string strSiteURL = site.Url.ToString();
                using (SPWeb web = site.OpenWeb(workflowProperties.WebId))
                {
                    // The workflow item is expected to be a document, such as a form file.
                    // GetItemById throws if the item was deleted, and OpenBinaryStream needs
                    // listItem.File to be non-null.
                    SPListItem listItem = web.Lists[workflowProperties.ListId].GetItemById(workflowProperties.ItemId);
                    SPFile file = listItem.File;

                    XmlReader reader = XmlReader.Create((Stream)file.OpenBinaryStream(), new XmlReaderSettings { CloseInput = true });

                    StringBuilder strBuild = new StringBuilder();
                    // ReadOuterXml consumes the whole element it is positioned on, so the root
                    // element is appended in one call and the loop then ends. Read only steps over
                    // the prolog and whitespace before it.
                    while (reader.Read())
                    {

                        strBuild.Append(reader.ReadOuterXml());
                        // Append all the XML to the string builder
                    }
                    reader.Close();
                    String mystring = strBuild.ToString();
                    // Each offset below is the character count of its own start tag. Keep the two
                    // in step when renaming a field.
                    str1 = GetValueFromString("<my:txtName>", "</my:txtName>", mystring, 12);
                    str2 = GetValueFromString("<my:txtAddress>", "</my:txtAddress>", mystring, 15);
                    str3 = GetValueFromString("<my:txtCity>", "</my:txtCity>", mystring, 12);
                    str4 = GetValueFromString("<my:txtState>", "</my:txtState>", mystring, 13);
                    str5 = GetValueFromString("<my:txtZip>", "</my:txtZip>", mystring, 11);
                    str6 = GetValueFromString("<my:txtEmail>", "</my:txtEmail>", mystring, 13);
                    str7 = GetValueFromString("<my:txtPhone>", "</my:txtPhone>", mystring, 13);
                    str8 = GetValueFromString("<my:dtDOB>", "</my:dtDOB>", mystring, 10);
                    str9 = GetValueFromString("<my:optGender>", "</my:optGender>", mystring, 14);
                    str10 = GetValueFromString("<my:optMarital>", "</my:optMarital>", mystring, 15);
                    str18 = GetValueFromString("<my:lstPregnant>", "</my:lstPregnant>", mystring, 16);
                    str11 = GetValueFromString("<my:txtFeet>", "</my:txtFeet>", mystring, 12);
                    str19= GetValueFromString("<my:txtInches>", "</my:txtInches>", mystring, 14);
                    str12 = GetValueFromString("<my:txtWeight>", "</my:txtWeight>", mystring, 14);
                    str13 = GetValueFromString("<my:txtHighBP>", "</my:txtHighBP>", mystring, 14);
                    str14 = GetValueFromString("<my:txtLowBP>", "</my:txtLowBP>", mystring, 13);
                    str15 = GetValueFromString("<my:txtTotChLevel>", "</my:txtTotChLevel>", mystring, 18);
                    str16 = GetValueFromString("<my:txtHDLLevel>", "</my:txtHDLLevel>", mystring, 16);
                    str17 = GetValueFromString("<my:txtMotivation>", "</my:txtMotivation>", mystring, 18);
                    str20 = GetValueFromString("<my:txtGroup>", "</my:txtGroup>", mystring, 13);
                    str21 = GetValueFromString("<my:txtPriority>", "</my:txtPriority>", mystring, 16);
                    str23 = GetValueFromString("<my:dtApproval>", "</my:dtApproval>", mystring, 15);
                 

                    // Saves the flattened form XML before the database call, so the last form
                    // processed can be inspected even when the save fails. It holds personal health
                    // data, so it goes to the running account's own local application data folder.
                    string strLogFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    Directory.CreateDirectory(strLogFolder);
                    FileStream f = new FileStream(Path.Combine(strLogFolder, "Log2.xml"), FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(f);
                    sw.WriteLine(mystring.ToString());
                    sw.Close();
                    f.Close();
                    // Argument order must follow the parameter list exactly. str18 and str19 sit
                    // between the lower-numbered values, not at the end.
                    LogEnrollmentData(str1, str2, str3, str4, str5, str6, str7, str8,
                str9, str10, str18, str11, str19, str12, str13, str14, str15,
                str16, str17, strUserName, str20, str21,str23);
                }
            }
        }

        /// <summary>
        /// Bound to afterProperties and beforeProperties and correlated on workflowToken, the same
        /// token used at activation, so it only fires for this workflow's own item.
        /// </summary>
        private void onWorkflowItemChanged_Invoked(object sender, ExternalDataEventArgs e)
        {
            FileWriter("Workflow Changed");
            using (SPSite site = new SPSite(workflowProperties.SiteId))
            {
                string strSiteURL = site.Url.ToString();
                using (SPWeb web = site.OpenWeb(workflowProperties.WebId))
                {
                    SPListItem listItem = web.Lists[workflowProperties.ListId].GetItemById(workflowProperties.ItemId);
                    SPFile file = listItem.File;

                    XmlReader reader = XmlReader.Create((Stream)file.OpenBinaryStream(), new XmlReaderSettings { CloseInput = true });

                    StringBuilder strBuild = new StringBuilder();
                    while (reader.Read())
                    {

                        strBuild.Append(reader.ReadOuterXml());
                        // Append all the XML to the string builder
                    }
                    reader.Close();
                    String myString = strBuild.ToString();
                    // This reads the approval choice into str22 each time the item changes, before
                    // the if/else below evaluates. The two branch conditions are named rules kept
                    // outside this file.
                    str22 = GetValueFromString("<my:optApproval>", "</my:optApproval>", myString, 16);
                }
            }
        }

        /// <summary>
        /// Only logs. The workflow still reaches EndState through setEndState, which follows the
        /// if/else whichever branch ran.
        /// </summary>
        private void RejectedCodeActivity_ExecuteCode(object sender, EventArgs e)
        {
            FileWriter("Form Rejected");
  }

        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            System.Workflow.Activities.Rules.RuleConditionReference approvalConditionReference = new System.Workflow.Activities.Rules.RuleConditionReference();
            System.Workflow.Activities.Rules.RuleConditionReference rejectedConditionReference = new System.Workflow.Activities.Rules.RuleConditionReference();
            System.Workflow.ComponentModel.ActivityBind afterPropertiesBind = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.ComponentModel.ActivityBind beforePropertiesBind = new System.Workflow.ComponentModel.ActivityBind();
            System.Workflow.Runtime.CorrelationToken workflowToken = new System.Workflow.Runtime.CorrelationToken();
            System.Workflow.ComponentModel.ActivityBind workflowPropertiesBind = new System.Workflow.ComponentModel.ActivityBind();
            this.IntermediateStateCodeActivity = new System.Workflow.Activities.CodeActivity();
            this.RejectedCodeActivity = new System.Workflow.Activities.CodeActivity();
            this.ifElseApprovedBranch = new System.Workflow.Activities.IfElseBranchActivity();
            this.ifElseRejectedBranch = new System.Workflow.Activities.IfElseBranchActivity();
            this.setIntermediateState = new System.Workflow.Activities.SetStateActivity();
            this.MemberInfoCodeActivity = new System.Workflow.Activities.CodeActivity();
            this.setEndState = new System.Workflow.Activities.SetStateActivity();
            this.ifElseApprovalStatusActivity = new System.Workflow.Activities.IfElseActivity();
            this.onWorkflowItemChanged = new Microsoft.SharePoint.WorkflowActions.OnWorkflowItemChanged();
            this.setMemberInfoRetrievalState = new System.Workflow.Activities.SetStateActivity();
            this.onWorkflowActivated = new Microsoft.SharePoint.WorkflowActions.OnWorkflowActivated();
            this.MemberInfoInitializationActivity = new System.Workflow.Activities.StateInitializationActivity();
            this.IntermediateStateEventDrivenActivity = new System.Workflow.Activities.EventDrivenActivity();
            this.eventDrivenActivity1 = new System.Workflow.Activities.EventDrivenActivity();
            this.MemberInfoRetrievalState = new System.Workflow.Activities.StateActivity();
            this.EndState = new System.Workflow.Activities.StateActivity();
            this.IntermediateState = new System.Workflow.Activities.StateActivity();
            this.InitialState = new System.Workflow.Activities.StateActivity();
            // 
            // IntermediateStateCodeActivity
            // 
            this.IntermediateStateCodeActivity.Name = "IntermediateStateCodeActivity";
            this.IntermediateStateCodeActivity.ExecuteCode += new System.EventHandler(this.IntermediateStateCodeActivity_ExecuteCode);
            // 
            // RejectedCodeActivity
            // 
            this.RejectedCodeActivity.Name = "RejectedCodeActivity";
            this.RejectedCodeActivity.ExecuteCode += new System.EventHandler(this.RejectedCodeActivity_ExecuteCode);
            // 
            // ifElseApprovedBranch
            // 
            this.ifElseApprovedBranch.Activities.Add(this.IntermediateStateCodeActivity);
            approvalConditionReference.ConditionName = "ApprovalCondition";
            this.ifElseApprovedBranch.Condition = approvalConditionReference;
            this.ifElseApprovedBranch.Name = "ifElseApprovedBranch";
            // 
            // ifElseRejectedBranch
            // 
            this.ifElseRejectedBranch.Activities.Add(this.RejectedCodeActivity);
            rejectedConditionReference.ConditionName = "RejectedCondition";
            this.ifElseRejectedBranch.Condition = rejectedConditionReference;
            this.ifElseRejectedBranch.Name = "ifElseRejectedBranch";
            // 
            // setIntermediateState
            // 
            this.setIntermediateState.Name = "setIntermediateState";
            this.setIntermediateState.TargetStateName = "IntermediateState";
            // 
            // MemberInfoCodeActivity
            // 
            this.MemberInfoCodeActivity.Name = "MemberInfoCodeActivity";
            this.MemberInfoCodeActivity.ExecuteCode += new System.EventHandler(this.MemberInfoCodeActivity_ExecuteCode);
            // 
            // setEndState
            // 
            this.setEndState.Name = "setEndState";
            this.setEndState.TargetStateName = "EndState";
            // 
            // ifElseApprovalStatusActivity
            // 
            this.ifElseApprovalStatusActivity.Activities.Add(this.ifElseRejectedBranch);
            this.ifElseApprovalStatusActivity.Activities.Add(this.ifElseApprovedBranch);
            this.ifElseApprovalStatusActivity.Name = "ifElseApprovalStatusActivity";
            // 
            // onWorkflowItemChanged
            // 
            afterPropertiesBind.Name = "Workflow1";
            afterPropertiesBind.Path = "afterProperties";
            beforePropertiesBind.Name = "Workflow1";
            beforePropertiesBind.Path = "beforeProperties";
            workflowToken.Name = "workflowToken";
            workflowToken.OwnerActivityName = "Workflow1";
            this.onWorkflowItemChanged.CorrelationToken = workflowToken;
            this.onWorkflowItemChanged.Name = "onWorkflowItemChanged";
            this.onWorkflowItemChanged.Invoked += new System.EventHandler<System.Workflow.Activities.ExternalDataEventArgs>(this.onWorkflowItemChanged_Invoked);
            this.onWorkflowItemChanged.SetBinding(Microsoft.SharePoint.WorkflowActions.OnWorkflowItemChanged.AfterPropertiesProperty, afterPropertiesBind);
            this.onWorkflowItemChanged.SetBinding(Microsoft.SharePoint.WorkflowActions.OnWorkflowItemChanged.BeforePropertiesProperty, beforePropertiesBind);
            // 
            // setMemberInfoRetrievalState
            // 
            this.setMemberInfoRetrievalState.Name = "setMemberInfoRetrievalState";
            this.setMemberInfoRetrievalState.TargetStateName = "MemberInfoRetrievalState";
            // 
            // onWorkflowActivated
            // 
            this.onWorkflowActivated.CorrelationToken = workflowToken;
            this.onWorkflowActivated.EventName = "OnWorkflowActivated";
            this.onWorkflowActivated.Name = "onWorkflowActivated";
            workflowPropertiesBind.Name = "Workflow1";
            workflowPropertiesBind.Path = "workflowProperties";
            this.onWorkflowActivated.Invoked += new System.EventHandler<System.Workflow.Activities.ExternalDataEventArgs>(this.onWorkflowActivated_Invoked);
            this.onWorkflowActivated.SetBinding(Microsoft.SharePoint.WorkflowActions.OnWorkflowActivated.WorkflowPropertiesProperty, workflowPropertiesBind);
            // 
            // MemberInfoInitializationActivity
            // 
            this.MemberInfoInitializationActivity.Activities.Add(this.MemberInfoCodeActivity);
            this.MemberInfoInitializationActivity.Activities.Add(this.setIntermediateState);
            this.MemberInfoInitializationActivity.Name = "MemberInfoInitializationActivity";
            // 
            // IntermediateStateEventDrivenActivity
            // 
            this.IntermediateStateEventDrivenActivity.Activities.Add(this.onWorkflowItemChanged);
            this.IntermediateStateEventDrivenActivity.Activities.Add(this.ifElseApprovalStatusActivity);
            this.IntermediateStateEventDrivenActivity.Activities.Add(this.setEndState);
            this.IntermediateStateEventDrivenActivity.Name = "IntermediateStateEventDrivenActivity";
            // 
            // eventDrivenActivity1
            // 
            this.eventDrivenActivity1.Activities.Add(this.onWorkflowActivated);
            this.eventDrivenActivity1.Activities.Add(this.setMemberInfoRetrievalState);
            this.eventDrivenActivity1.Name = "eventDrivenActivity1";
            // 
            // MemberInfoRetrievalState
            // 
            this.MemberInfoRetrievalState.Activities.Add(this.MemberInfoInitializationActivity);
            this.MemberInfoRetrievalState.Name = "MemberInfoRetrievalState";
            // 
            // EndState
            // 
            this.EndState.Name = "EndState";
            // 
            // IntermediateState
            // 
            this.IntermediateState.Activities.Add(this.IntermediateStateEventDrivenActivity);
            this.IntermediateState.Name = "IntermediateState";
            // 
            // InitialState
            // 
            this.InitialState.Activities.Add(this.eventDrivenActivity1);
            this.InitialState.Name = "InitialState";
            // 
            // Workflow1
            // 
            this.Activities.Add(this.InitialState);
            this.Activities.Add(this.IntermediateState);
            this.Activities.Add(this.EndState);
            this.Activities.Add(this.MemberInfoRetrievalState);
            this.CompletedStateName = "EndState";
            this.DynamicUpdateCondition = null;
            this.InitialStateName = "InitialState";
            this.Name = "Workflow1";
            this.CanModifyActivities = false;
        }
    }

    // <summary>
    // This class is used to configure the application.
    // </summary>
    public class Settings : ApplicationSettingsBase
    {
        
        // <summary>
        // Default instance of the settings.
        // </summary>
        private static Settings defaultInstance;

        /// <summary>
        /// Guards the first creation of defaultInstance. The second null check inside the lock
        /// stops two threads that both passed the outer check from each creating an instance.
        /// </summary>
        private static object syncObject = new object();

        public Settings()
        {
        }

        // <summary>
        // Retrieves the default instance.
        // </summary>
        public static Settings DefaultInstance
        {
            get
            {
                if ((defaultInstance == null))
                {
                    lock (syncObject)
                    {
                        if ((defaultInstance == null))
                        {
                            defaultInstance = new Settings();
                        }
                    }
                }
                return defaultInstance;
            }
        }
    }
}
