/*
 * Drives Workflow1 end to end through Program.Run with copies of EnrollmentForm.xml and checks
 * what the run leaves behind. The checks cover the Enrollment row written for an approved form,
 * the lines of the trace file, where the form copy lands, a database failure surfacing from the
 * run, and no row for a rejected form. The last test pins down how GetValueFromString reads an
 * element's text.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Workflow.Activities;
using SharePointWorkflowLibrary1;
using Xunit;

public class WorkflowTests
{
    const string Trace = @"C:\Sending.txt", RootFormCopy = @"C:\Log2.xml";

    // Runs Workflow1 through the example host: the example form under a name of its own, submitted by CONTOSO\<name>,
    // then the same form with the approval choice set.
    static StateMachineWorkflowInstance Run(string name, string approval)
    {
        // Replacing the example name with a GUID gives each run its own Enrollment row to query by
        // Name.
        string submitted = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EnrollmentForm.xml")).Replace("Ann Example", name);
        string first = Path.GetTempFileName(), second = Path.GetTempFileName();
        File.WriteAllText(first, submitted);
        // The second form differs only in the >Pending< text, which becomes the approval choice.
        File.WriteAllText(second, submitted.Replace(">Pending<", ">" + approval + "<"));
        // Deleting first keeps lines from an earlier run out of the assertions; File.Delete raises
        // no error for a missing file.
        File.Delete(Trace);
        File.Delete(RootFormCopy);
        return Program.Run(first, second, "CONTOSO\\" + name);
    }

    [Fact]
    public void ApprovedFormIsStored()
    {
        string name = Guid.NewGuid().ToString("N"), account = "CONTOSO\\" + name;
        Assert.True(Run(name, "Approved").Completed);
        Assert.Equal("1 Main St,Springfield,WA,98000|ann@example.org|555-0100|1980-05-06|Female|" + account + "|Married|No|5'10\"|150|120|80|190|55|Walk more|Wellness|High|2026-12-01",
            Db.Exec("SELECT CONCAT_WS('|', Address, Email, Phone, DOB, Gender, AccountName, MaritalStatus, isPregnant, Height, Weight, " +
                    "SystolicBP, DiastolicBP, TotalChol, HDLChol, Motivation, `Group`, Priority, DateModified) FROM Enrollment WHERE Name = @p0", name));
        // The originator account is the third trace line.
        Assert.Equal(new[] { "Workflow Activated", "Member Info Activity Reached", account, "Workflow Changed", "Intermediate State Code Activity Reached" },
            File.ReadAllLines(Trace));
        // The form copy is kept in the account's own folder, not the drive root.
        Assert.False(File.Exists(RootFormCopy));
        Assert.Contains(name, File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Log2.xml")));
    }

    [Fact]
    public void FailedSaveFaultsTheWorkflow()
    {
        // The name is too long for the Name column.
        Assert.ThrowsAny<DbException>(() => Run(new string('a', 256), "Approved"));
    }

    [Fact]
    public void RejectedFormIsNotStored()
    {
        string name = Guid.NewGuid().ToString("N");
        Assert.True(Run(name, "Rejected").Completed);
        // MySQL returns COUNT(*) as a 64-bit integer, hence 0L.
        Assert.Equal(0L, Db.Exec("SELECT COUNT(*) FROM Enrollment WHERE Name = @p0", name));
        Assert.Equal("Form Rejected", File.ReadAllLines(Trace)[4]);
    }

    [Fact]
    public void GetValueFromStringReadsTheFirstElement()
    {
        var workflow = new Workflow1();
        // 12 is the length of the start tag. In these cases only the first of two elements is
        // read, empty content gives "", an absent tag throws, a self-closing tag gives "", and
        // &amp; comes back as &.
        Assert.Equal("Ann", workflow.GetValueFromString("<my:txtName>", "</my:txtName>", "<my:txtName>Ann</my:txtName><my:txtName>Bob</my:txtName>", 12));
        Assert.Equal("", workflow.GetValueFromString("<my:txtName>", "</my:txtName>", "<my:txtName></my:txtName>", 12));
        Assert.Throws<ArgumentOutOfRangeException>(() => workflow.GetValueFromString("<my:txtName>", "</my:txtName>", "<my:txtCity>x</my:txtCity>", 12));
        Assert.Equal("", workflow.GetValueFromString("<my:txtName>", "</my:txtName>", "<my:txtName /><my:txtCity>x</my:txtCity>", 12));
        Assert.Equal("Walk & swim", workflow.GetValueFromString("<my:txtName>", "</my:txtName>", "<my:txtName>Walk &amp; swim</my:txtName>", 12));
    }
}
