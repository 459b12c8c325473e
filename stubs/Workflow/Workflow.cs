// Stand-in for Windows Workflow Foundation 3 (System.Workflow.*), an engine that Mono lacks and no package registry
// serves. It holds the activity classes that a state-machine workflow builds in its InitializeComponent, and
// StateMachineWorkflowInstance, a small runner that executes the state machine that the activity tree describes.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Workflow.ComponentModel;
using System.Xml.Linq;

namespace System.Workflow.ComponentModel
{
    public sealed class DependencyProperty
    {
    }

    public sealed class ActivityBind
    {
        public string Name { get; set; }
        public string Path { get; set; }
    }

    public class Activity
    {
        internal readonly Dictionary<DependencyProperty, ActivityBind> Bindings = new Dictionary<DependencyProperty, ActivityBind>();

        public string Name { get; set; }

        public void SetBinding(DependencyProperty property, ActivityBind bind)
        {
            Bindings[property] = bind;
        }
    }

    public class CompositeActivity : Activity
    {
        public IList<Activity> Activities { get; } = new List<Activity>();
        protected bool CanModifyActivities { get; set; }
    }

    public abstract class ActivityCondition
    {
        // Evaluates the condition against the running workflow.
        public abstract bool Evaluate(Activity workflow);
    }
}

namespace System.Workflow.ComponentModel.Compiler { internal static class Namespace { } }
namespace System.Workflow.ComponentModel.Design { internal static class Namespace { } }
namespace System.Workflow.ComponentModel.Serialization { internal static class Namespace { } }

namespace System.Workflow.Runtime
{
    public sealed class CorrelationToken
    {
        public string Name { get; set; }
        public string OwnerActivityName { get; set; }
    }
}

namespace System.Workflow.Activities
{
    using System.Workflow.Runtime;

    public class ExternalDataEventArgs : EventArgs
    {
    }

    public class CodeActivity : Activity
    {
        public event EventHandler ExecuteCode;
        internal void Execute() => ExecuteCode?.Invoke(this, EventArgs.Empty);
    }

    public class HandleExternalEventActivity : Activity
    {
        public string EventName { get; set; }
        public CorrelationToken CorrelationToken { get; set; }
        public event EventHandler<ExternalDataEventArgs> Invoked;
        internal void Raise() => Invoked?.Invoke(this, new ExternalDataEventArgs());
    }

    public class EventDrivenActivity : CompositeActivity { }
    public class StateInitializationActivity : CompositeActivity { }
    public class IfElseActivity : CompositeActivity { }
    public class StateActivity : CompositeActivity { }

    public class IfElseBranchActivity : CompositeActivity
    {
        public ActivityCondition Condition { get; set; }
    }

    public class SetStateActivity : Activity
    {
        public string TargetStateName { get; set; }
    }

    public class StateMachineWorkflowActivity : StateActivity
    {
        public string InitialStateName { get; set; }
        public string CompletedStateName { get; set; }
        public ActivityCondition DynamicUpdateCondition { get; set; }
    }

    // Runs one workflow: Start enters its initial state; RaiseEvent hands it an event from the host.
    public class StateMachineWorkflowInstance
    {
        readonly StateMachineWorkflowActivity workflow;
        string nextState;

        public StateMachineWorkflowInstance(StateMachineWorkflowActivity workflow)
        {
            this.workflow = workflow;
        }

        public event Action<string> StateEntered;
        public string CurrentStateName { get; private set; }
        public bool Completed => CurrentStateName == workflow.CompletedStateName;

        public void Start() => Enter(workflow.InitialStateName);

        // The current state's EventDrivenActivity whose first child waits for the event takes it: each binding of that
        // child writes the event's data for its property into the workflow's field named by the bind's Path, Invoked
        // is raised, and the other children run in order.
        public void RaiseEvent(string eventName, IDictionary<DependencyProperty, object> data)
        {
            EventDrivenActivity driven = State.Activities.OfType<EventDrivenActivity>()
                .FirstOrDefault(d => (d.Activities[0] as HandleExternalEventActivity)?.EventName == eventName);
            if (driven == null)
                throw new InvalidOperationException("State " + CurrentStateName + " does not wait for " + eventName);
            var handler = (HandleExternalEventActivity)driven.Activities[0];
            foreach (var binding in handler.Bindings)
                workflow.GetType().GetField(binding.Value.Path).SetValue(workflow, data[binding.Key]);
            handler.Raise();
            foreach (Activity activity in driven.Activities.Skip(1))
                Run(activity);
            MoveOn();
        }

        StateActivity State => workflow.Activities.OfType<StateActivity>().Single(s => s.Name == CurrentStateName);

        void Enter(string stateName)
        {
            CurrentStateName = stateName;
            StateEntered?.Invoke(stateName);
            foreach (var initialization in State.Activities.OfType<StateInitializationActivity>())
                Run(initialization);
            MoveOn();
        }

        void MoveOn()
        {
            string target = nextState;
            nextState = null;
            if (target != null)
                Enter(target);
        }

        void Run(Activity activity)
        {
            switch (activity)
            {
                case CodeActivity code:
                    code.Execute();
                    break;
                case SetStateActivity setState:
                    nextState = setState.TargetStateName;
                    break;
                case IfElseActivity ifElse:
                    var branch = ifElse.Activities.Cast<IfElseBranchActivity>()
                        .FirstOrDefault(b => b.Condition == null || b.Condition.Evaluate(workflow));
                    if (branch != null)
                        Run(branch);
                    break;
                case CompositeActivity composite:
                    foreach (Activity child in composite.Activities)
                        Run(child);
                    break;
            }
        }
    }
}

namespace System.Workflow.Activities.Rules
{
    // A named condition of the workflow's rules, read from the resource "<workflow type>.rules" of its assembly (the
    // rules file format: RuleExpressionCondition elements holding System.CodeDom expressions in XAML). Only the
    // expressions such a file here holds are evaluated: value equality of a field of the workflow and a primitive.
    public class RuleConditionReference : ActivityCondition
    {
        public string ConditionName { get; set; }

        public override bool Evaluate(Activity workflow)
        {
            Type type = workflow.GetType();
            XDocument rules;
            using (var stream = type.Assembly.GetManifestResourceStream(type.FullName + ".rules"))
                rules = XDocument.Load(stream);
            XElement condition = rules.Descendants().Single(e => e.Name.LocalName == "RuleExpressionCondition"
                && (string)e.Attribute("Name") == ConditionName);
            return (bool)Value(Property(condition, "Expression"), workflow);
        }

        // The single element inside the property element <Owner.Name> of e.
        static XElement Property(XElement e, string name) =>
            e.Elements().Single(p => p.Name.LocalName == e.Name.LocalName + "." + name).Elements().Single();

        static object Value(XElement expression, Activity workflow)
        {
            switch (expression.Name.LocalName)
            {
                case "CodeBinaryOperatorExpression" when (string)expression.Attribute("Operator") == "ValueEquality":
                    return Equals(Value(Property(expression, "Left"), workflow), Value(Property(expression, "Right"), workflow));
                case "CodeFieldReferenceExpression" when Property(expression, "TargetObject").Name.LocalName == "CodeThisReferenceExpression":
                    return workflow.GetType().GetField((string)expression.Attribute("FieldName"),
                        BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(workflow);
                case "CodePrimitiveExpression":
                    XElement value = Property(expression, "Value");
                    return Convert.ChangeType(value.Value, Type.GetType("System." + value.Name.LocalName), CultureInfo.InvariantCulture);
                default:
                    throw new NotSupportedException("Rule expression not supported: " + expression);
            }
        }
    }
}
