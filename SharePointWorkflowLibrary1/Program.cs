/*
 * Plays the SharePoint host for one enrollment form from the command line. Run copies the
 * submitted form to the folder where SPList.GetItemById looks up item 1 of a new site, web and
 * list. It then starts Workflow1 and delivers OnWorkflowActivated with those ids. Next it
 * overwrites that document with the changed form and delivers OnWorkflowItemChanged. Main turns
 * the returned instance into an exit code: 0 when completed, 1 when waiting in a state, 2 for
 * wrong usage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Workflow.Activities;
using System.Workflow.ComponentModel;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using Microsoft.SharePoint.WorkflowActions;

namespace SharePointWorkflowLibrary1
{
    // Does the SharePoint host's part for one enrollment form: the first form is the document that starts Workflow1,
    // the second is the same document after it was changed, e.g. approved. The example's user submits the form.
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: SharePointWorkflowLibrary1.exe SUBMITTED-FORM CHANGED-FORM");
                return 2;
            }
            StateMachineWorkflowInstance instance = Run(args[0], args[1], Environment.UserDomainName + "\\" + Environment.UserName);
            Console.WriteLine(instance.Completed ? "Workflow completed" : "Workflow waits in " + instance.CurrentStateName);
            return instance.Completed ? 0 : 1;
        }

        public static StateMachineWorkflowInstance Run(string submittedForm, string changedForm, string originator)
        {
            var properties = new SPWorkflowActivationProperties { SiteId = Guid.NewGuid(), WebId = Guid.NewGuid(), ListId = Guid.NewGuid(), ItemId = 1,
                Originator = originator };
            // The path is built the same way SPSite, OpenWeb, the list indexer and GetItemById
            // build it, so the workflow opens this file as the item.
            string item = Path.Combine(new SPSite(properties.SiteId).Url, properties.WebId.ToString(), properties.ListId.ToString(), properties.ItemId.ToString());
            Directory.CreateDirectory(Path.GetDirectoryName(item));
            File.Copy(submittedForm, item);

            var instance = new StateMachineWorkflowInstance(new Workflow1());
            instance.StateEntered += state => Console.WriteLine("State: " + state);
            instance.Start();
            // The key must be the same static DependencyProperty object the handler binds, because
            // RaiseEvent looks up each bound value by that object.
            instance.RaiseEvent("OnWorkflowActivated", new Dictionary<DependencyProperty, object> {
                { OnWorkflowActivated.WorkflowPropertiesProperty, properties } });

            File.Copy(changedForm, item, true);
            instance.RaiseEvent("OnWorkflowItemChanged", new Dictionary<DependencyProperty, object> {
                { OnWorkflowItemChanged.BeforePropertiesProperty, new Hashtable() },
                { OnWorkflowItemChanged.AfterPropertiesProperty, new Hashtable() } });
            return instance;
        }
    }
}
