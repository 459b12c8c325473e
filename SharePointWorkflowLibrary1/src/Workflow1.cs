/*
 * Runs a SharePoint state-machine workflow over a list item whose file holds form XML, and saves
 * the form's fields to a database once an approval choice is made. Activation moves the workflow
 * into MemberInfoRetrievalState, which records the originator's account and moves on to
 * IntermediateState. There the workflow waits for the item to change, reads the approval choice,
 * and runs one of two rule-guarded branches: the rejected branch only logs, and the approved
 * branch parses the form fields and sends them to a stored procedure. Whichever branch runs, and
 * even when neither does, the workflow then moves to EndState. The string fields carry values
 * between these steps, so the originator must be read before the approved branch runs.
 */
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

    /// <summary>
    /// Four states make up the workflow: InitialState is the start state and EndState is the
    /// completed state, both set at the end of InitializeComponent.
    /// </summary>
    public sealed class Workflow1 : StateMachineWorkflowActivity
    {
        private System.Workflow.Activities.CodeActivity RejectedCodeActivity;
        private System.Workflow.Activities.IfElseBranchActivity ifElseApprovedBranch;
        private System.Workflow.Activities.IfElseBranchActivity ifElseRejectedBranch;
        /// <summary>
        /// Branches are tried in the order they were added, rejected first and then approved. Only
        /// the first branch whose condition is true runs, and if neither is true the if/else does
        /// nothing.
        /// </summary>
        private System.Workflow.Activities.IfElseActivity ifElseApprovalStatusActivity;
        private System.Workflow.Activities.SetStateActivity setEndState;
        /// <summary>
        /// Shares the correlation token "workflowToken" with onWorkflowActivated, so both events
        /// are matched to this workflow instance.
        /// </summary>
        private Microsoft.SharePoint.WorkflowActions.OnWorkflowItemChanged onWorkflowItemChanged;
        private System.Workflow.Activities.CodeActivity IntermediateStateCodeActivity;
        private System.Workflow.Activities.EventDrivenActivity IntermediateStateEventDrivenActivity;
        private System.Workflow.Activities.SetStateActivity setIntermediateState;
        private System.Workflow.Activities.CodeActivity MemberInfoCodeActivity;
        private System.Workflow.Activities.StateInitializationActivity MemberInfoInitializationActivity;
        private System.Workflow.Activities.StateActivity MemberInfoRetrievalState;
        private System.Workflow.Activities.SetStateActivity setMemberInfoRetrievalState;
        /// <summary>
        /// SetStateActivity steps find their target states by the name strings set in
        /// InitializeComponent, not by these fields. Renaming a state means changing its
        /// TargetStateName too.
        /// </summary>
        private System.Workflow.Activities.StateActivity EndState;
        private System.Workflow.Activities.StateActivity IntermediateState;
        private System.Workflow.Activities.EventDrivenActivity eventDrivenActivity1;
        private Microsoft.SharePoint.WorkflowActions.OnWorkflowActivated onWorkflowActivated;
        private System.Workflow.Activities.StateActivity InitialState;

        /// <summary>
        /// Instance fields hold form values between activities. All start null. strUserName is set
        /// in the member-info step, str22 in the item-changed handler, and the rest in the approved
        /// branch just before they are saved.
        /// </summary>
        string strUserName = null;
        String strName = null;
        String strAddress = null;
        String strCity = null;
        String strState = null;
        String strZip = null;
        String strEmail = null;
        String strPhone = null;
        String strDOB = null;
        String strGender = null;
        String strMaritalStatus = null;
        String strFeet = null;
        String strWeight = null;
        String strSystolicBP = null;
        String strDiastolicBP = null;
        String strTotalChol = null;
        String strHDLChol = null;
        String strMotivation = null;
        String strPregnant = null;
        String strInches = null;
        String strGroup = null;
        String strPriority = null;
        /// <summary>
        /// Stays null until the first item change is handled.
        /// </summary>
        String str22 = null;
        String strApprovalDate = null;


       
        /// <summary>
        /// Filled by the runtime on activation through the ActivityBind whose Path is
        /// "workflowProperties". The bind looks the member up by that name. The handlers below read
        /// SiteId, WebId, ListId, ItemId and Originator from it.
        /// </summary>
        public SPWorkflowActivationProperties workflowProperties = new SPWorkflowActivationProperties();
        /// <summary>
        /// Bound by path to the AfterProperties and BeforeProperties of onWorkflowItemChanged, so
        /// they receive the item's values from each change event.
        /// </summary>
        public Hashtable afterProperties = new Hashtable();
        public Hashtable beforeProperties = new Hashtable();

        // <summary>
        // Default constructor for workflow.
        // </summary>
        public Workflow1()
        {
            // Builds the activity tree and wires every handler. The runtime needs that tree before
            // it can start the workflow.
            InitializeComponent();
        }

        private void onWorkflowActivated_Invoked(object sender, ExternalDataEventArgs e)
        {
            // Runs when the workflow starts, before setMemberInfoRetrievalState moves it on.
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
            // Closing the StreamWriter flushes the line and also closes the FileStream beneath it,
            // so f.Close has nothing left to do.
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
            // Both searches start at the beginning of the whole string and are made separately, so
            // each finds the first occurrence of its tag.
            int startindex = XMLString.IndexOf(strStartNode);
            int endIndex = XMLString.IndexOf(strEndNode);
            // Builds the self-closing form by replacing ">" with " />", so "<my:txtName>" becomes
            // "<my:txtName />". This is tried only when the opening tag is not found.
            if (startindex < 0 && XMLString.Contains(strStartNode.Replace(">", " />")))
                return "";
            // Traced with "<my:txtName>Ann</my:txtName>": startindex is 0 and endIndex is 15. With
            // intIndex 12 the length is 15 - 12 = 3, giving "Ann".
            string s2 = XMLString.Substring((startindex + intIndex), (endIndex - (startindex + intIndex)));
            return System.Net.WebUtility.HtmlDecode(s2);
        }

        // <summary>
        // This method logs the Enrollment data.
        // </summary>
        // <param name="strName">Enrollment parameter.</param>
        // <param name="strAddress">Enrollment parameter.</param>
        // <param name="strCity">Enrollment parameter.</param>
        // <param name="strState">Enrollment parameter.</param>
        // <param name="strZip">Enrollment parameter.</param>
        // <param name="strEmail">Enrollment parameter.</param>
        // <param name="strPhone">Enrollment parameter.</param>
        // <param name="strDOB">Enrollment parameter.</param>
        // <param name="strGender">Enrollment parameter.</param>
        // <param name="strMaritalStatus">Enrollment parameter.</param>
        // <param name="strPregnant">Enrollment parameter.</param>
        // <param name="strFeet">Enrollment parameter.</param>
        // <param name="strInches">Enrollment parameter.</param>
        // <param name="strWeight">Enrollment parameter.</param>
        // <param name="strSystolicBP">Enrollment parameter.</param>
        // <param name="strDiastolicBP">Enrollment parameter.</param>
        // <param name="strTotalChol">Enrollment parameter.</param>
        // <param name="strHDLChol">Enrollment parameter.</param>
        // <param name="strMotivation">Enrollment parameter.</param>
        // <param name="strUserName">Enrollment parameter.</param>
        // <param name="strGroup">Enrollment parameter.</param>
        // <param name="strPriority">Enrollment parameter.</param>
        // <param name="strApprovalDate">Enrollment parameter.</param>
        private void LogEnrollmentData(String strName, String strAddress, String strCity, String strState, String strZip,
            String strEmail, String strPhone, String strDOB, String strGender, String strMaritalStatus, String strPregnant,
            String strFeet, String strInches, String strWeight, String strSystolicBP, String strDiastolicBP, String strTotalChol,
            String strHDLChol, String strMotivation, String strUserName, String strGroup, String strPriority,String strApprovalDate)
        {
            // Any failure in building or running the command is caught here. Its message is
            // written to a file and the failure is thrown on, so the workflow does not complete.
            try
            {
                // Joins the four address parts with commas and no spaces. A null part becomes
                // empty, so four nulls give ",,,". City, state and zip reach the database only
                // inside @Address.
                StringBuilder sb = new StringBuilder(strAddress + "," + strCity + "," + strState + "," + strZip);

                // Feet and inches reach the database only as this one text value. For example, "5"
                // and "10" give 5'10 followed by a double quote.
                StringBuilder sbInchesFeet = new StringBuilder(strFeet + "'" + strInches + '"');


                // "HealthcareDB" must name a connection in the Enterprise Library data
                // configuration, otherwise CreateDatabase throws, and that is logged below.
                Database dbSharePoint = DatabaseFactory.CreateDatabase("HealthcareDB");

                // The parameter names added below must match the parameters that this procedure
                // declares.
                string storedProcedure = "usp_LogEnrollmentData";

                DbCommand dCommand = dbSharePoint.GetStoredProcCommand(storedProcedure);

                // Every value, DOB and the measurements included, is sent as DbType.String exactly
                // as it was read from the form, with no parsing.
                dbSharePoint.AddInParameter(dCommand, "@Name", System.Data.DbType.String, strName);
                dbSharePoint.AddInParameter(dCommand, "@Address", System.Data.DbType.String, sb.ToString());
                dbSharePoint.AddInParameter(dCommand, "@Email", System.Data.DbType.String, strEmail);
                dbSharePoint.AddInParameter(dCommand, "@Phone", System.Data.DbType.String, strPhone);
                dbSharePoint.AddInParameter(dCommand, "@DOB", System.Data.DbType.String, strDOB);
                dbSharePoint.AddInParameter(dCommand, "@Gender", System.Data.DbType.String, strGender);
                dbSharePoint.AddInParameter(dCommand, "@AccountName", System.Data.DbType.String, strUserName);
                dbSharePoint.AddInParameter(dCommand, "@MaritalStatus", System.Data.DbType.String, strMaritalStatus);
                dbSharePoint.AddInParameter(dCommand, "@isPregnant", System.Data.DbType.String, strPregnant);
                dbSharePoint.AddInParameter(dCommand, "@Height", System.Data.DbType.String, sbInchesFeet.ToString());
                dbSharePoint.AddInParameter(dCommand, "@Weight", System.Data.DbType.String, strWeight);
                dbSharePoint.AddInParameter(dCommand, "@SystolicBP", System.Data.DbType.String, strSystolicBP);
                dbSharePoint.AddInParameter(dCommand, "@DiastolicBP", System.Data.DbType.String, strDiastolicBP);
                dbSharePoint.AddInParameter(dCommand, "@TotalChol", System.Data.DbType.String, strTotalChol);
                dbSharePoint.AddInParameter(dCommand, "@HDLChol", System.Data.DbType.String, strHDLChol);
                dbSharePoint.AddInParameter(dCommand, "@Motivation", System.Data.DbType.String, strMotivation);
                dbSharePoint.AddInParameter(dCommand, "@Group", System.Data.DbType.String, strGroup);
                dbSharePoint.AddInParameter(dCommand, "@Priority", System.Data.DbType.String, strPriority);
                // The approval date read from the form is sent as @DateModified.
                dbSharePoint.AddInParameter(dCommand, "@DateModified", System.Data.DbType.String, strApprovalDate);

                 // The affected-row count that ExecuteNonQuery returns is not checked.
                 dbSharePoint.ExecuteNonQuery(dCommand);

            }
            catch (Exception e)
            {
                // Like FileWriter, this appends the message to the file.
                FileStream f = new FileStream(@"C:\sample.txt", FileMode.Append, FileAccess.Write);
                StreamWriter sw = new StreamWriter(f);
                sw.WriteLine(e.Message);
                sw.Close();
                f.Close();
                // A bare throw keeps the original stack trace.
                throw;
            }
        }
        // <summary>
        // Method to retrieve user information.
        // </summary>
        private void MemberInfoCodeActivity_ExecuteCode(object sender, EventArgs e)
        {
            FileWriter("Member Info Activity Reached");
            // The account of the person who submitted the form, kept by this workflow instance.
            strUserName = workflowProperties.Originator;
            // Writes the account name as its own line, after the marker line.
            FileWriter(strUserName);
        }

        private void IntermediateStateCodeActivity_ExecuteCode(object sender, EventArgs e)
        {
            FileWriter("Intermediate State Code Activity Reached");
            // The site and web are opened again from the stored IDs on each run, and the using
            // blocks dispose them when the block ends.
            using (SPSite site = new SPSite(workflowProperties.SiteId))
            {
                using (SPWeb web = site.OpenWeb(workflowProperties.WebId))
                {
                    // Finds the workflow's item by list ID and item ID, then takes the file
                    // attached to it, which holds the form XML.
                    SPListItem listItem = web.Lists[workflowProperties.ListId].GetItemById(workflowProperties.ItemId);
                    SPFile file = listItem.File;

                    // CloseInput = true makes reader.Close below close the file's binary stream as
                    // well.
                    XmlReader reader = XmlReader.Create(file.OpenBinaryStream(), new XmlReaderSettings { CloseInput = true });

                    StringBuilder strBuild = new StringBuilder();
                    // Each Read moves the reader forward. When it rests on an element,
                    // ReadOuterXml returns that element's markup and moves past it, so the root
                    // element's text, with its prefixes, is appended in one piece.
                    while (reader.Read())
                    {

                        strBuild.Append(reader.ReadOuterXml());
                        // Append all the XML to the string builder
                    }
                    reader.Close();
                    String strFormXml = strBuild.ToString();
                    // Tags are matched as literal text, so the file must use the prefix "my"
                    // exactly as written here. Each number is its start tag's length:
                    // "<my:txtName>" is 12 and "<my:txtTotChLevel>" is 18. Changing a tag means
                    // changing its number.
                    strName = GetValueFromString("<my:txtName>", "</my:txtName>", strFormXml, 12);
                    strAddress = GetValueFromString("<my:txtAddress>", "</my:txtAddress>", strFormXml, 15);
                    strCity = GetValueFromString("<my:txtCity>", "</my:txtCity>", strFormXml, 12);
                    strState = GetValueFromString("<my:txtState>", "</my:txtState>", strFormXml, 13);
                    strZip = GetValueFromString("<my:txtZip>", "</my:txtZip>", strFormXml, 11);
                    strEmail = GetValueFromString("<my:txtEmail>", "</my:txtEmail>", strFormXml, 13);
                    strPhone = GetValueFromString("<my:txtPhone>", "</my:txtPhone>", strFormXml, 13);
                    strDOB = GetValueFromString("<my:dtDOB>", "</my:dtDOB>", strFormXml, 10);
                    strGender = GetValueFromString("<my:optGender>", "</my:optGender>", strFormXml, 14);
                    strMaritalStatus = GetValueFromString("<my:optMarital>", "</my:optMarital>", strFormXml, 15);
                    strPregnant = GetValueFromString("<my:lstPregnant>", "</my:lstPregnant>", strFormXml, 16);
                    strFeet = GetValueFromString("<my:txtFeet>", "</my:txtFeet>", strFormXml, 12);
                    strInches= GetValueFromString("<my:txtInches>", "</my:txtInches>", strFormXml, 14);
                    strWeight = GetValueFromString("<my:txtWeight>", "</my:txtWeight>", strFormXml, 14);
                    strSystolicBP = GetValueFromString("<my:txtHighBP>", "</my:txtHighBP>", strFormXml, 14);
                    strDiastolicBP = GetValueFromString("<my:txtLowBP>", "</my:txtLowBP>", strFormXml, 13);
                    strTotalChol = GetValueFromString("<my:txtTotChLevel>", "</my:txtTotChLevel>", strFormXml, 18);
                    strHDLChol = GetValueFromString("<my:txtHDLLevel>", "</my:txtHDLLevel>", strFormXml, 16);
                    strMotivation = GetValueFromString("<my:txtMotivation>", "</my:txtMotivation>", strFormXml, 18);
                    strGroup = GetValueFromString("<my:txtGroup>", "</my:txtGroup>", strFormXml, 13);
                    strPriority = GetValueFromString("<my:txtPriority>", "</my:txtPriority>", strFormXml, 16);
                    // strUserName is not read here; it still holds the originator set earlier in
                    // MemberInfoRetrievalState.
                    strApprovalDate = GetValueFromString("<my:dtApproval>", "</my:dtApproval>", strFormXml, 15);
                 

                    // Saves the flattened form XML before the database call, so the last form
                    // processed can be inspected even when the save fails. It holds personal health
                    // data, so it goes to the running account's own local application data folder.
                    string strLogFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    // CreateDirectory does nothing when the folder already exists.
                    Directory.CreateDirectory(strLogFolder);
                    // FileMode.Create overwrites any earlier Log2.xml.
                    FileStream f = new FileStream(Path.Combine(strLogFolder, "Log2.xml"), FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(f);
                    sw.WriteLine(strFormXml);
                    sw.Close();
                    f.Close();
                    // Argument order must follow the parameter list exactly.
                    LogEnrollmentData(strName, strAddress, strCity, strState, strZip, strEmail, strPhone, strDOB,
                strGender, strMaritalStatus, strPregnant, strFeet, strInches, strWeight, strSystolicBP,
                strDiastolicBP, strTotalChol, strHDLChol, strMotivation, strUserName, strGroup, strPriority,strApprovalDate);
                }
            }
        }

        /// <summary>
        /// Handles each change to the item while the workflow is in IntermediateState, and runs
        /// before the if/else in the same sequence.
        /// </summary>
        private void onWorkflowItemChanged_Invoked(object sender, ExternalDataEventArgs e)
        {
            // Logs before the item is read, so the marker is written even if reading the item
            // fails.
            FileWriter("Workflow Changed");
            using (SPSite site = new SPSite(workflowProperties.SiteId))
            {
                using (SPWeb web = site.OpenWeb(workflowProperties.WebId))
                {
                    SPListItem listItem = web.Lists[workflowProperties.ListId].GetItemById(workflowProperties.ItemId);
                    SPFile file = listItem.File;

                    // Reads the file again on every change, so the value comes from the current
                    // version of the form rather than the one seen at activation.
                    XmlReader reader = XmlReader.Create(file.OpenBinaryStream(), new XmlReaderSettings { CloseInput = true });

                    StringBuilder strBuild = new StringBuilder();
                    while (reader.Read())
                    {

                        strBuild.Append(reader.ReadOuterXml());
                        // Append all the XML to the string builder
                    }
                    reader.Close();
                    String strFormXml = strBuild.ToString();
                    // This reads the approval choice into str22 each time the item changes, before
                    // the if/else below evaluates. The two branch conditions are named rules kept
                    // outside this file, in Workflow1.rules, which reads str22 by its name.
                    str22 = GetValueFromString("<my:optApproval>", "</my:optApproval>", strFormXml, 16);
                }
            }
        }

        private void RejectedCodeActivity_ExecuteCode(object sender, EventArgs e)
        {
            // Only logs. Nothing is saved to the database, and setEndState still runs after the
            // if/else.
            FileWriter("Form Rejected");
        }

        /// <summary>
        /// CanModifyActivities is set to true at the start so activities can be added, and back to
        /// false at the end to lock the tree.
        /// </summary>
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
        /// The lock object that stops two threads from creating the shared instance together.
        /// </summary>
        private static object syncObject = new object();

        /// <summary>
        /// Nothing to set up; ApplicationSettingsBase provides the settings behavior.
        /// </summary>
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
                // This first check skips the lock once the instance exists.
                if ((defaultInstance == null))
                {
                    // Only one thread at a time gets past this point while the instance is being
                    // created.
                    lock (syncObject)
                    {
                        // Checked again inside the lock: a thread that waited here finds the
                        // instance already made by the thread before it, and does not make a
                        // second one.
                        if ((defaultInstance == null))
                        {
                            // Created on the first read only. Every later read returns this same
                            // object.
                            defaultInstance = new Settings();
                        }
                    }
                }
                // Returns the single shared instance, whether it was just created or made earlier.
                return defaultInstance;
            }
        }
    }
}
