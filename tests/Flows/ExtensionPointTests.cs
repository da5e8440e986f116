/*
 * Exercises the expression evaluator, rule-based resolution of handlers, and the two workflow
 * runners built on it. The empty classes serve only as types for Resolve to return. Step and its
 * three subclasses are work items whose next item is resolved from the NextStep rules. StepFlow
 * copies each response onto the waiting step, so that Step can judge success from it. The
 * constructor clears the in-memory rules before every test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObviNix.Exceptions;
using ObviNix.ExpressionEvaluator;
using ObviNix.ExtensionPoint;
using ObviNix.WorkFlows.Entities;
using ObviNix.WorkFlows.Entities.Base;
using ObviNix.WorkFlows.Entities.Cases;
using ObviNix.WorkFlows.Interfaces.Base;
using Xunit;

namespace ObviNix.Tests.Flows
{
    /// <summary>
    /// The expressions read Method and Amount, and each order is passed to Resolve as the object
    /// the criteria are checked against.
    /// </summary>
    public class Order { public string Method { get; set; } public decimal Amount { get; set; } }
    public class CardHandler { }
    public class CashHandler { }
    public class LargeHandler { }
    public class OtherHandler { }
    public class CardReceipt { }
    public class LargeReceipt { }
    public class AnyReceipt { }

    /// <summary>
    /// Minimal data item for Step; it only holds a work item reference.
    /// </summary>
    public class StepData : IDataWorkItem { public IWorkItem WorkItem { get; set; } }

    /// <summary>A caller's work item: its next step comes from the "NextStep" rules of ExtensionPoints.xml.</summary>
    public abstract class Step : WorkItemByExtensionPoint<StepData, IWorkFlow>
    {
        public string Response { get; set; }
        /// <summary>
        /// The rule key under which the next step is looked up.
        /// </summary>
        protected override string ExtensionPointKey => "NextStep";
        /// <summary>
        /// Any response other than "error" counts as success, which decides between
        /// CompletedSuccessfully and CompletedWithErrors.
        /// </summary>
        protected override bool GetIsResponseSuccessful() => Response != "error";
    }
    /// <summary>
    /// Key is the number that the chain assertions compare against.
    /// </summary>
    public class Step1 : Step { public override int Key => 1; }
    public class Step2 : Step { public override int Key => 2; }
    public class Step3 : Step { public override int Key => 3; }

    public class StepFlow : WorkFlowByRequestResponse<IWorkItem, string>
    {
        /// <summary>
        /// Stores the response on the step so that GetIsResponseSuccessful can read it when the
        /// flow resumes.
        /// </summary>
        protected override void ProcessResponse(IWorkItem workItem, string response) => ((Step)workItem).Response = response;
    }

    /// <summary>F15: expressions, extension points from the rules file beside ObviNix.dll, workflows on top.</summary>
    public class ExtensionPointTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every test and
        /// rules set in memory by one cannot leak into the next.
        /// </summary>
        public ExtensionPointTests()
        {
            // No rules in memory: the engine reads ExtensionPoints.xml beside the library.
            ExtensionPointEngine.SetExtensionPointContent(null);
        }

        [Fact]
        public void ExpressionEval_evaluates_each_new_expression_over_its_variables()
        {
            var eval = new ExpressionEval<bool>();
            eval.AddVariable("v", new Order { Method = "cash", Amount = 50 });

            // The same evaluator takes a new expression on each Eval call, with the variable v
            // bound once beforehand.
            Assert.True(eval.Eval("v.Method == \"cash\" && v.Amount < 100"));
            Assert.False(eval.Eval("v.Amount > 100"));
            // With no variables, the boxed integer result 7 is compared.
            Assert.Equal(7, new ExpressionEval<object>("3 + 4").Eval());
        }

        [Fact]
        public void ExpressionEval_reads_its_variables_as_they_are_at_each_Eval()
        {
            var eval = new ExpressionEval<int>("x * 2");
            eval.AddVariable("x", 10);
            Assert.Equal(20, eval.Eval());

            // Adding x again rebinds it, and the stored expression reads the new value: 25 * 2 =
            // 50.
            eval.AddVariable("x", 25);
            Assert.Equal(50, eval.Eval());
        }

        [Theory]
        [InlineData("Payment", "card", 50, typeof(CardHandler))]
        [InlineData("Payment", "cheque", 50, typeof(OtherHandler))]
        [InlineData("Receipt", "card", 50, typeof(CardReceipt))]
        [InlineData("Receipt", "cheque", 20000, typeof(LargeReceipt))]
        [InlineData("Receipt", "cash", 50, typeof(AnyReceipt))]
        public void Resolve_picks_the_handler_whose_criteria_match_else_the_default(string key, string method, int amount, Type expected)
        {
            // Resolve returns an instance of whichever handler the rules under key select for this
            // order; cheque matches no criteria and gets the default.
            var handler = ExtensionPointEngine.Resolve<object>(key, new Order { Method = method, Amount = amount });

            Assert.IsType(expected, handler);
        }

        [Fact]
        public void Resolve_fails_on_two_matches_no_match_a_missing_handler_or_an_unknown_key()
        {
            // A card order of 20000 meets two criteria at once, so the message is expected to name
            // both item keys.
            var twoMatches = Assert.ThrowsAny<Exception>(() => ExtensionPointEngine.Resolve<object>("Payment", new Order { Method = "card", Amount = 20000 }));
            Assert.Contains("ExtensionPointItemKey: Card ExtensionPointItemKey: Large", twoMatches.Message);

            // For Strict, a failed match throws unless the third argument is true, in which case
            // Resolve returns null.
            Assert.Throws<GenericException>(() => ExtensionPointEngine.Resolve<object>("Strict", new Order()));
            Assert.Null(ExtensionPointEngine.Resolve<object>("Strict", new Order(), true));
            // An Amount of -1 is expected to fail with ArgumentNullException, and an unknown key
            // is expected to fail as well.
            Assert.Throws<ArgumentNullException>(() => ExtensionPointEngine.Resolve<object>("Strict", new Order { Amount = -1 }));
            Assert.ThrowsAny<Exception>(() => ExtensionPointEngine.Resolve<object>("Nothing", new Order()));
        }

        [Fact]
        public void WorkFlowGeneric_runs_the_chain_of_items_chosen_by_the_rules_until_they_name_no_next_item()
        {
            var flow = new WorkFlowGeneric<IWorkItem>();
            var first = new Step1();

            // Execute runs Step1 and then each next item the rules name, until none follows.
            flow.Execute(first);

            Assert.Equal(new[] { 1, 2, 3 }, flow.Items.Select(i => i.Key));
            Assert.True(flow.IsCompleted);
            // Items are linked both ways, so the first item's next item points back to it.
            Assert.Same(first, first.NextWorkItem.PreviousWorkItem);
            Assert.All(flow.Items, i => Assert.Equal(WorkItemState.CompletedSuccessfully, i.State));
        }

        [Fact]
        public void WorkFlowByRequestResponse_waits_for_each_response_then_resumes_the_chain()
        {
            var flow = new StepFlow { MustNotifyEvents = true };
            var changes = new List<bool>();
            // Records IsProcessing for each change event. Only two events are expected: one when
            // processing starts and one when the chain ends, not one per item.
            flow.WorkFlowProcessChange += (s, e) => changes.Add(((WorkFlowEventArgs)e).IsProcessing);
            var first = new Step1();

            // Execute starts Step1 and then waits in Processing for its response.
            flow.Execute(first);
            Assert.Equal(WorkItemState.Processing, first.State);
            Assert.True(flow.IsProcessing);

            // ContinueExecute records the response, completes the item and starts the next one,
            // which becomes ProcessingWorkItem.
            flow.ContinueExecute(first, "ok");
            Assert.Equal(WorkItemState.CompletedSuccessfully, first.State);
            Assert.IsType<Step2>(flow.ProcessingWorkItem);

            var second = flow.ProcessingWorkItem;
            // An error response marks the item CompletedWithErrors, but the chain still moves on
            // to the next step.
            flow.ContinueExecute(second, "error");
            Assert.Equal(WorkItemState.CompletedWithErrors, second.State);

            var last = flow.ProcessingWorkItem;
            flow.ContinueExecute(last, "ok");
            Assert.Equal(WorkItemState.CompletedSuccessfully, last.State);
            Assert.False(flow.IsProcessing);
            Assert.True(flow.IsCompleted);
            Assert.Equal(new[] { true, false }, changes);
        }

        [Fact]
        public void A_chain_that_ends_starts_the_item_still_waiting_and_keeps_processing()
        {
            var flow = new StepFlow();
            var last = new Step3();
            var waiting = new Step3();
            flow.Execute(last);
            flow.AddItem(waiting);

            // Step3 names no next item, so when it ends the flow starts the item added afterwards
            // and keeps processing.
            flow.ContinueExecute(last, "ok");

            Assert.Equal(WorkItemState.Processing, waiting.State);
            Assert.True(flow.IsProcessing);
        }

        [Fact]
        public void Cancel_stops_the_waiting_item_and_processing()
        {
            var flow = new StepFlow();
            var first = new Step1();
            flow.Execute(first);

            // Cancel marks the waiting item Cancelled and leaves the flow completed and no longer
            // processing.
            flow.Cancel();

            Assert.Equal(WorkItemState.Cancelled, first.State);
            Assert.False(flow.IsProcessing);
            Assert.True(flow.IsCompleted);
        }
    }
}
